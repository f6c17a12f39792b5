/*
 * Holds the weapon list; GetNumber returns a type's index in it, or -1 if the type is absent, and
 * UpdateBullet passes the call on to PlayerData's bullet refresh.
 */
using UnityEngine;

public class WeaponController : MonoBehaviour {
    public Weapon[] weapons = new Weapon[0];

    public int GetNumber(ItemType type) {
        return System.Array.FindIndex(weapons, w => w.itemType == type);
    }

    public void UpdateBullet() {
        GameController.Instance.playerData.UpdateWeaponBullet();
    }
}

[System.Serializable]
public class Weapon {

    public ItemType itemType;
    public int bulletsInMag;
    public int bulletsMag;
    public int bulletsMagSize;
    public float Durability;

}
