/*
 * Extends GameButton with an item icon and a count label. The item ID chooses the icon sprite and
 * its size, and each Update reloads the count from ItemManager and redraws the label.
 */
using UnityEngine;

public class ItemButton : GameButton {

	Image Icon;
	int numberItem;
	CustomText numberItemText;
	int ID;
    public ItemButton(string name, string spritePath, int IDItem, int number, Vector3 pos, Vector3 scale, int type = 1) : base(name, spritePath, pos, scale, type)
    {
        float[] unitItem = { GM.unit * 1.8f, GM.unit * 1.5f, GM.unit * 1.5f };
        float[] diaitemunit = { GM.unit * 1.8f, GM.unit * 1.5f, GM.unit * 1.5f };
        ID = IDItem;
        // ID packs a category in the hundreds and a one-based index below them. 103 gives type 1,
        // index 2, so listItemButtonPath[2] at GM.unit*1.5. 207 gives type 2, index 6, so
        // listItemButtonDiaPath[0] at GM.unit*1.8. IDs outside type 1 need an index of 6 to 8.
        int typeItem = IDItem / 100; //type of item 
        int indexItem = IDItem % 100 - 1; //position item in type
        Debug.Log("id item " + indexItem + " " + typeItem + "  " + ID);
        string path = typeItem == 1 ? ResourcePath.listItemButtonPath[indexItem] : ResourcePath.listItemButtonDiaPath[indexItem - 6];
        float sizeItem = typeItem == 1 ? unitItem[indexItem] : diaitemunit[indexItem - 6];
        Sprite spriteItem = Resources.Load<Sprite>(path);
        Icon = new Image(spriteItem, pos + new Vector3(0, -GM.unit / 8, -0.1f), new Vector3(sizeItem, sizeItem, 1));
        Icon.blur(0.6f);

        numberItem = number;
        // A negative count creates no label.
        if (numberItem >= 0)
        {
            numberItemText = new CustomText(numberItem.ToString(), GM.unit * 1.2f, pos.z - 0.2f, CustomText.LEFT, false, 2);
            numberItemText.Update(numberItem.ToString(), Icon.Position + new Vector3(GM.unit / 1.5f, -GM.unit / 1.5f, -0.1f), 100, CustomText.CENTER);
        }
        Debug.Log("ID  " + ID);
        // Tapping item 207 raises STAGE_TIME_FREEZE.
        if (ID == 207)
        {
            ButtonTapEvent = Event.STAGE_TIME_FREEZE;
        }
    }
	/// <summary>
	/// Declared without override, so it runs only when called through an ItemButton-typed
	/// reference.
	/// </summary>
	public void Update() {
		base.Update ();
		numberItem = ItemManager.GetNumberItem (ID);
		if(numberItem>=0)
		{
			numberItemText.Update(numberItem.ToString(),Icon.Position+new Vector3(GM.unit/1.5f,-GM.unit/1.5f,-0.1f),100,CustomText.CENTER);
		}

	}
		
	public void Destroy() {
		base.Destroy ();
	}
}
