using UnityEngine;

/// <summary>
/// The slash: plays the frames of Effect/Slash once, turned by the given angles, then dies. The
/// owner calls Update every frame.
/// </summary>
public class Sparkle
{
    GameObject slash;
    Sprite[] listSprite;
    int timeBegin;
    int render;

    public string Name;
    // 1 a slash, 2 a super slash (Enemy takes 3 hits of life for it).
    public int Type;
    public bool isDie;

    /// <summary>
    /// renderMs is the time each frame shows, in milliseconds.
    /// </summary>
    public Sparkle(string name, Vector3 pos, Vector3 scale, Vector3 eulerAngles, int type, int renderMs)
    {
        Name = name;
        Type = type;
        render = renderMs;
        listSprite = Resources.LoadAll<Sprite>("Effect/Slash");
        slash = new GameObject(name);
        slash.AddComponent<SpriteRenderer>().sprite = listSprite[0];
        slash.transform.position = pos;
        slash.transform.localScale = scale;
        slash.transform.localRotation = Quaternion.Euler(eulerAngles);
        timeBegin = (int)(Time.timeSinceLevelLoad * 1000);
    }

    public Vector3 Position
    {
        get { return slash.transform.position; }
    }

    public Vector3 Size
    {
        get { return slash.GetComponent<SpriteRenderer>().bounds.size; }
    }

    public void Update()
    {
        if (isDie)
        {
            return;
        }
        int index = ((int)(Time.timeSinceLevelLoad * 1000) - timeBegin) / render;
        // Done after the last frame's time, or gone with a scene change.
        if (index >= listSprite.Length || slash == null)
        {
            Destroy();
            return;
        }
        slash.GetComponent<SpriteRenderer>().sprite = listSprite[index];
    }

    public void Destroy()
    {
        if (slash != null)
        {
            Object.Destroy(slash);
        }
        isDie = true;
    }
}
