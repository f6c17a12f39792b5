using UnityEngine;

[System.Serializable]
public class CraftingRecipe {

    public ItemType result;
    public Ingredient[] ingredients = new Ingredient[0];
    // Tools: any one of them held will do.
    public ItemType[] needItems = new ItemType[0];
    public int LvlNeed;
    public RecipeList recList;

}

[System.Serializable]
public class Ingredient {

    public ItemType itemType;
    public int count;

}
