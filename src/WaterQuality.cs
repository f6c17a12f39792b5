/*
 * Defines serializable water quality levels, where higher quality carries a larger value, from Low
 * at zero.
 */
using UnityEngine;

[System.Serializable]
public enum WaterQuality
{
	High = 2,
	Medium = 1,
	Low = 0
}
