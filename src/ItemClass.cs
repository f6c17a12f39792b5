/*
 * Lists item classes, with Clothes set apart at 100 and the rest at zero to two.
 */
using UnityEngine;

public enum ItemClass
{
    Weapon,
    Food,
    Others,
    Clothes = 100,
}
