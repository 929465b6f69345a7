using UnityEngine;

/// <summary>
/// Keeps GM.listItem and GM.listNumberItem as parallel lists: index i of one matches index i of the
/// other, so they must always grow together.
/// </summary>
public class ItemManager
{
    /// <summary>
    /// Hàm lấy về số lượng vật phẩm hiện có
    /// </summary>
    public static int GetNumberItem(int id)
    {
        // Kiểm tra trong một danh sách xem có vật phẩm nào có id bằng không
        if (GM.listItem != null && GM.listItem.Count > 0)
        {
            for (int i = 0; i < GM.listItem.Count; i++)
            {
                int currentId = (int)GM.listItem[i];
                if (id == currentId)
                {
                    return (int)GM.listNumberItem[i];
                }

            }
        }
        // -1 means the id was not found, which callers cannot confuse with a real count of zero.
        return -1;
    }

    /// <summary>
    /// Hàm sử dụng vật phẩm
    /// </summary>
    public static void UseItem(int id, int number)
    {
        // Kiểm tra trong một danh sách xem có vật phẩm nào có id bằng không
        if (GM.listItem != null && GM.listItem.Count > 0)
        {
            for (int i = 0; i < GM.listItem.Count; i++)
            {
                int currentId = (int)GM.listItem[i];
                if (id == currentId)
                {
                    // Xem ở ngay i có bao nhiêu item
                    if ((int)GM.listNumberItem[i] >= number)
                    {
                        GM.listNumberItem[i] = (int)GM.listNumberItem[i] - number;
                    }
                    // Stops at the first match, so a duplicate id in the list is never touched.
                    return;
                }

            }
        }
    }

    /// <summary>
    /// Hàm cộng thêm số lượng cho vật phẩm đã có
    /// </summary>
    public static void PlusItem(int id, int number)
    {
        // Kiểm tra trong một danh sách xem có vật phẩm nào có id bằng không
        if (GM.listItem != null && GM.listItem.Count > 0)
        {
            for (int i = 0; i < GM.listItem.Count; i++)
            {
                int currentId = (int)GM.listItem[i];
                if (id == currentId)
                {
                    // Does nothing when the id is absent; AddItem must register it first.
                    GM.listNumberItem[i] = (int)GM.listNumberItem[i] + number;
                    return;
                }

            }
        }
    }

    /// <summary>
    /// Hàm thêm vật phẩm mới vào danh sách
    /// </summary>
    public static void AddItem(int id, int number)
    {
        // Adds without checking for an existing entry, so calling twice for one id creates a
        // duplicate.
        GM.listItem.Add(id);
        GM.listNumberItem.Add(number);
    }

    // Kiểm tra hòm đồ đã có bao nhiêu loại item boxs trả về số item boxs
    // Và trả về danh sách số hòm đồ trong ref int[] listNumber
    public static int findBoxsItem(ref int[] listId, ref int[] listNumber)
    {
        // The ref arrays are replaced, never filled in place, so their incoming contents are
        // ignored.
        listId = new int[] { 0, 0, 0 };
        listNumber = new int[] { 0, 0, 0 };
        int number = 0;

        if (GM.listItem != null && GM.listItem.Count > 0)
        {
            for (int i = 0; i < GM.listItem.Count; i++)
            {
                int currentId = (int)GM.listItem[i];
                if (currentId == 102 && (int)GM.listNumberItem[i] > 0)
                {
                    // Assignment, not addition: a duplicate id overwrites the slot but still adds
                    // to the total.
                    listNumber[0] = (int)GM.listNumberItem[i];
                    number = number + (int)GM.listNumberItem[i];
                }
                if (currentId == 103 && (int)GM.listNumberItem[i] > 0)
                {
                    listNumber[1] = (int)GM.listNumberItem[i];
                    number = number + (int)GM.listNumberItem[i];
                }
                if (currentId == 208 && (int)GM.listNumberItem[i] > 0)
                {
                    listNumber[2] = (int)GM.listNumberItem[i];
                    number = number + (int)GM.listNumberItem[i];
                }
            }
        }
        // Example: counts 2, 0 and 5 for the three box ids give {2,0,5} and a total of 7.
        return number;
    }

    /// <summary>
    /// Nếu nằm trong này sẽ có nút sử dụng
    /// </summary>
    public static bool itemCanUse(int id)
    {
        if (id == 101)
        {
            return true;
        }
        if (id == 207)
        {
            return true;
        }
        return false;
    }
}
