/*
 * Lists ways to use an item, with NotSet at -1 just below None at zero.
 */
using UnityEngine;

public enum ItemUsingType
{
    NotSet = -1,
    None,
    Eat,
    Use,
    Equip,
    PlayPhrase,
    Loot,
    Poot,
    Wear,
}
