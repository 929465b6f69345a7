using UnityEngine;

/// <summary>
/// A sprite on its own GameObject. Subclasses may replace the object in the protected field.
/// </summary>
public class Image
{
    protected GameObject image;

    /// <summary>
    /// An empty or missing path gives an object with no sprite.
    /// </summary>
    public Image(string path, Vector3 pos, Vector3 scale)
        : this(string.IsNullOrEmpty(path) ? null : Resources.Load<Sprite>(path), pos, scale)
    {
    }

    public Image(Sprite sprite, Vector3 pos, Vector3 scale)
    {
        image = new GameObject(sprite != null ? sprite.name : "image");
        image.AddComponent<SpriteRenderer>().sprite = sprite;
        image.transform.position = pos;
        image.transform.localScale = scale;
    }

    public Vector3 Position
    {
        get { return image.transform.position; }
        set { image.transform.position = value; }
    }

    /// <summary>
    /// Uniform scale: reads x and sets x and y, leaving z as it was.
    /// </summary>
    public float Scale
    {
        get { return image.transform.localScale.x; }
        set { image.transform.localScale = new Vector3(value, value, image.transform.localScale.z); }
    }

    /// <summary>
    /// Euler angles in degrees.
    /// </summary>
    public Vector3 Rotation
    {
        get { return image.transform.localRotation.eulerAngles; }
        set { image.transform.localRotation = Quaternion.Euler(value); }
    }

    public Vector3 Size
    {
        get { return image.GetComponent<SpriteRenderer>().bounds.size; }
    }

    /// <summary>
    /// Sets the sprite's alpha: 1 opaque, 0 invisible.
    /// </summary>
    public void blur(float alpha)
    {
        SpriteRenderer renderer = image.GetComponent<SpriteRenderer>();
        Color c = renderer.color;
        c.a = alpha;
        renderer.color = c;
    }

    public void changeSprite(Sprite sprite)
    {
        image.GetComponent<SpriteRenderer>().sprite = sprite;
    }

    public void Destroy()
    {
        Object.Destroy(image);
    }
}
