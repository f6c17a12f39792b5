/*
 * Lists four ingredient units, from Spoon at zero to Piece at three.
 */
using UnityEngine;

public enum IngredientUnit
{
    Spoon,
    Cup,
    Bowl,
    Piece,
}
