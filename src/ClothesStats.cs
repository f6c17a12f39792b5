/*
 * Item data with four extra numbers, kept in the same items list as plain ItemStats entries.
 */
using UnityEngine;

[System.Serializable]
public class ClothesStats : ItemStats {

    public float AddHealth;
    public float AddEnergy;
    public float AddWarm;
    public float WarmCoaf;

}
