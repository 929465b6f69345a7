using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A number drawn with digit sprites, one GameObject per digit, each digit as wide as the 0.
/// Other characters are skipped.
/// </summary>
public class CustomText
{
    public const int LEFT = 0;
    public const int CENTER = 1;

    // Digit sprites by type, loaded once: Resources/UI/Number/{type} holds 0..9.
    static Dictionary<int, Sprite[]> digitSets = new Dictionary<int, Sprite[]>();

    List<GameObject> listChar = new List<GameObject>();
    Sprite[] digits;
    float size;
    float z;
    bool dim;

    /// <summary>
    /// size is the scale of each digit sprite and z the depth the digits are drawn at. dim draws
    /// them faded. type picks the digit set. The text shows at once at the screen's centre, until
    /// Update moves it.
    /// </summary>
    public CustomText(string text, float size, float z, int align, bool dim, int type)
    {
        this.size = size;
        this.z = z;
        this.dim = dim;
        if (!digitSets.TryGetValue(type, out digits))
        {
            digits = Resources.LoadAll<Sprite>("UI/Number/" + type);
            digitSets[type] = digits;
        }
        Update(text, Vector3.zero, 100, align);
    }

    /// <summary>
    /// Redraws the text at position's x and y (the depth stays the constructor's z). spacing is
    /// the step from digit to digit in percent of a digit's width: 100 sets them side by side.
    /// With LEFT position.x is the text's left edge, with CENTER its middle. An empty text clears
    /// it. align is a float because a caller passes 0.0f.
    /// </summary>
    public void Update(string text, Vector3 position, float spacing, float align)
    {
        int count = 0;
        foreach (char ch in text)
        {
            int d = ch - '0';
            if (d < 0 || d > 9 || d >= digits.Length)
            {
                continue;
            }
            // Objects are reused; one lost with a scene change is made again.
            if (count == listChar.Count)
            {
                listChar.Add(NewChar());
            }
            else if (listChar[count] == null)
            {
                listChar[count] = NewChar();
            }
            listChar[count].GetComponent<SpriteRenderer>().sprite = digits[d];
            count++;
        }
        for (int i = listChar.Count - 1; i >= count; i--)
        {
            Object.Destroy(listChar[i]);
            listChar.RemoveAt(i);
        }
        if (count == 0)
        {
            return;
        }
        float width = digits[0].bounds.size.x * size;
        float step = width * spacing / 100f;
        // The first digit's centre.
        float x = (int)align == CENTER ? position.x - step * (count - 1) / 2 : position.x + width / 2;
        for (int i = 0; i < count; i++)
        {
            listChar[i].transform.position = new Vector3(x + step * i, position.y, z);
        }
    }

    GameObject NewChar()
    {
        GameObject obj = new GameObject("char");
        SpriteRenderer renderer = obj.AddComponent<SpriteRenderer>();
        renderer.color = new Color(1, 1, 1, dim ? 0.6f : 1);
        obj.transform.localScale = new Vector3(size, size, 1);
        return obj;
    }
}
