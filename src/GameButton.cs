using UnityEngine;

/// <summary>
/// A tappable sprite. A touch that begins and ends inside it raises ButtonTapEvent with
/// EventValue as the event's type. The owner calls Update every frame.
/// </summary>
public class GameButton
{
    // The type sets how a held button looks besides showing SpriteClick: item and box choices
    // fade, plain buttons only swap sprites, and the big dialog buttons shrink a little.
    const int ITEM = 1;
    const int DIALOG = 10;
    const float ITEM_ALPHA = 0.6f;
    const float DIALOG_PRESS_SCALE = 0.9f;

    GameObject button;
    Sprite sprite;
    Sprite spriteClick;
    Vector3 scale;
    int type;
    bool isPressed;

    public Event ButtonTapEvent;
    public int EventValue;

    /// <summary>
    /// From a path the pressed sprite is the same sprite.
    /// </summary>
    public GameButton(string name, string spritePath, Vector3 pos, Vector3 scale, int type)
        : this(name, Resources.Load<Sprite>(spritePath), null, pos, scale, type)
    {
        spriteClick = sprite;
    }

    /// <summary>
    /// spriteClick may be null: the button then keeps its sprite while held.
    /// </summary>
    public GameButton(string name, Sprite sprite, Sprite spriteClick, Vector3 pos, Vector3 scale, int type)
    {
        this.sprite = sprite;
        this.spriteClick = spriteClick;
        this.scale = scale;
        this.type = type;
        button = new GameObject(name);
        button.AddComponent<SpriteRenderer>().sprite = sprite;
        button.transform.position = pos;
        button.transform.localScale = scale;
    }

    public Sprite Sprite
    {
        get { return sprite; }
    }

    public Sprite SpriteClick
    {
        get { return spriteClick; }
    }

    public Vector3 Position
    {
        get { return button.transform.position; }
        set { button.transform.position = value; }
    }

    public Vector3 Size
    {
        get { return button.GetComponent<SpriteRenderer>().bounds.size; }
    }

    public void Update()
    {
        // Nothing to raise, or the object went with a scene change.
        if (ButtonTapEvent == null || button == null)
        {
            return;
        }
        // Hit-test against the size at rest, so a shrunk button keeps its full area.
        Vector3 size = Size;
        if (isPressed && type == DIALOG)
        {
            size /= DIALOG_PRESS_SCALE;
        }
        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch touch = Input.GetTouch(i);
            Vector3 p = Camera.main.ScreenToWorldPoint(touch.position);
            bool inside = Pos.Contains(Position, size, p);
            if (touch.phase == TouchPhase.Began && inside)
            {
                SetPressed(true);
            }
            else if ((touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) && isPressed)
            {
                SetPressed(false);
                if (touch.phase == TouchPhase.Ended && inside)
                {
                    ButtonTapEvent.isHanddle = true;
                    ButtonTapEvent.type = EventValue;
                }
            }
        }
    }

    void SetPressed(bool pressed)
    {
        isPressed = pressed;
        SpriteRenderer renderer = button.GetComponent<SpriteRenderer>();
        renderer.sprite = pressed && spriteClick != null ? spriteClick : sprite;
        if (type == ITEM)
        {
            Color c = renderer.color;
            c.a = pressed ? ITEM_ALPHA : 1f;
            renderer.color = c;
        }
        if (type == DIALOG)
        {
            button.transform.localScale = pressed ? scale * DIALOG_PRESS_SCALE : scale;
        }
    }

    public void Destroy()
    {
        Object.Destroy(button);
    }
}
