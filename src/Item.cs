/*
 * Item creates a named sprite GameObject at the given position, scaled uniformly on x and y, with
 * its sprite taken from the Item resources folder. Position writes through to the transform, and
 * ItemSize reads the renderer bounds.
 */
using System;
using UnityEngine;

public class Item  {

	protected GameObject item;

	public int Type;

	protected Vector3 position;

	protected Vector3 scale;

    public Item(string name, int type, Vector3 pos, float itemscale)
    {
		// Z scale stays 1, so itemscale only enlarges the flat sprite.
		scale = new Vector3 (itemscale, itemscale, 1);

        position = pos;

		Type = type;

		Sprite[] itemSpriteList = Resources.LoadAll<Sprite> ("Item/");

		item = new GameObject (name);

        item.AddComponent<SpriteRenderer>().sprite = itemSpriteList[0];

        item.transform.position = pos;

		item.transform.localScale = scale;

    }

    public Vector3 Position {

        get { return item.transform.position; }
        set { position = value; item.transform.position = position; }
    }

	public Vector3 ItemSize{
	
		get { return item.GetComponent<SpriteRenderer> ().bounds.size;  }
	
	}

    /// <summary>
    /// Empty here; subclasses can override it for per-frame behavior.
    /// </summary>
    public virtual void Update()
    {
    }

    public void ChangeItemType(int type)
    {
        // Same type is a no-op, so resources are reloaded only on a real change.
        if (Type != type)
        {
            Type = type;

            Sprite[] itemSpriteList = Resources.LoadAll<Sprite>("Item/");
            item.GetComponent<SpriteRenderer>().sprite = itemSpriteList[0];
        }

    }

   

}
