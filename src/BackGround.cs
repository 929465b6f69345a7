using UnityEngine;

/// <summary>
/// The stage background: a sprite scaled, aspect kept, to cover the whole screen. Two copies
/// sit side by side so the scroll never shows a gap.
/// </summary>
public class BackGround
{
    GameObject[] parts = new GameObject[2];
    float width;
    float centreX;

    public BackGround(string path, Vector3 pos)
    {
        Sprite sprite = Resources.Load<Sprite>(path);
        float scale = System.Math.Max(GM.width / sprite.bounds.size.x, GM.height / sprite.bounds.size.y);
        width = sprite.bounds.size.x * scale;
        centreX = pos.x;
        for (int i = 0; i < parts.Length; i++)
        {
            parts[i] = new GameObject("background" + i);
            parts[i].AddComponent<SpriteRenderer>().sprite = sprite;
            parts[i].transform.localScale = new Vector3(scale, scale, 1);
            parts[i].transform.position = pos + new Vector3(width * i, 0, 0);
        }
    }

    /// <summary>
    /// Scrolls one step to the left, as the player moves right. A copy that has left the screen
    /// on the left goes round behind the other.
    /// </summary>
    public void Move()
    {
        foreach (GameObject part in parts)
        {
            Vector3 p = part.transform.position - Constant.backgroundMoveStep;
            if (p.x + width / 2 < centreX - GM.width / 2)
            {
                p.x += width * parts.Length;
            }
            part.transform.position = p;
        }
    }
}
