using UnityEngine;

/// <summary>
/// A boss's hit-point bar: a back sprite and, over it, a front sprite whose width shows where
/// the value lies between min and max. The front is kept to the back's left edge.
/// </summary>
public class ProgressBar
{
    GameObject back;
    GameObject front;
    float min;
    float max;
    float depth;
    float scale;
    float width;

    /// <summary>
    /// The bar is centred on pos and drawn depth further along z (the default -1 puts it in
    /// front of the boss). It is two units wide and starts full.
    /// </summary>
    public ProgressBar(float min, Vector3 pos, float max, float depth = -1f)
    {
        this.min = min;
        this.max = max;
        this.depth = depth;
        back = new GameObject("progressBack");
        Sprite backSprite = Resources.Load<Sprite>("UI/ProgressBar/Back");
        back.AddComponent<SpriteRenderer>().sprite = backSprite;
        scale = GM.unit * 2 / backSprite.bounds.size.x;
        back.transform.localScale = new Vector3(scale, scale, 1);
        width = backSprite.bounds.size.x * scale;
        front = new GameObject("progressFront");
        front.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("UI/ProgressBar/Front");
        Update(max, pos);
    }

    public void Update(float value, Vector3 position)
    {
        float fill = Mathf.Clamp01((value - min) / (max - min));
        Vector3 centre = position + new Vector3(0, 0, depth);
        back.transform.position = centre;
        front.transform.localScale = new Vector3(scale * fill, scale, 1);
        // A little nearer the camera than the back, and shifted so its left edge stays put.
        front.transform.position = centre + new Vector3((fill - 1) * width / 2, 0, -0.01f);
    }
}
