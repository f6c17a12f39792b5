/*
 * Lists five weapon types numbered one to five, so zero matches none.
 */
using UnityEngine;

public enum WeaponType 
{
	Gun = 1,
	Grenade,
	Melee,
	Bow ,
    FishingRod,
}
