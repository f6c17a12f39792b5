/*
 * Serializable food item stats, holding integer amounts for healing, energy, fullness, oxygen,
 * water and radiation.
 */
using UnityEngine;

[System.Serializable]
public class FoodStats : ItemStats{

    public int healingAmount;
    public int energyAmount;
    public int fulnessAmount;
    public int oxygenAmount;   
    public int waterAmount;   
    public int radAmount;   

}
