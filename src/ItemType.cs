using UnityEngine;

public enum ItemType
{
    /// <summary>
    /// Fists is 0: the empty hand and the empty slot.
    /// </summary>
    Fists,
    Wood,
    Stone,
    Axe,
    Pistol,
    Jacket,
    Floor,
    Boat,
}
