using UnityEngine;

/// <summary>
/// A player's projectile as the bosses read it. Type 0 is spent on contact, type 1 is not.
/// </summary>
public class Weapon
{
    GameObject weapon;

    public int Type;
    public bool isDie;

    public Weapon(int type, Vector3 pos)
    {
        Type = type;
        weapon = new GameObject("weapon" + type);
        weapon.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Player/Weapon/" + type);
        weapon.transform.position = pos;
        weapon.transform.localScale = new Vector3(GM.unit / 2, GM.unit / 2, 1);
    }

    public Vector3 Position
    {
        get { return weapon.transform.position; }
    }

    public Vector3 WeaponSize
    {
        get { return weapon.GetComponent<SpriteRenderer>().bounds.size; }
    }
}
