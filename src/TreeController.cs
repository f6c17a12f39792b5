using UnityEngine;

public class TreeController : MonoBehaviour {
    // What the tree gives; Flower sets the count of its first ingredient.
    public CraftingRecipe loot;
}
