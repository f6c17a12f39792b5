/*
 * Drives a crafting panel for one recipe: the result's icon and name, one child slot per
 * ingredient, then slots for the tools it needs. Set fills the slots and colours the craft button;
 * UpdateCount refreshes each slot's enough-state; CheckCanCraft combines those states with player
 * level, backpack space and campfire access, writing the reason onto the button text. Craft
 * repeats both checks, asks GameController to craft, then wears down the first listed tool held in
 * the backpack. UpdateCount must run before CheckCanCraft, which only reads the cached isEnough
 * flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class RecipeDetails : MonoBehaviour 
{
	static RecipeDetails _instance;
	public Image icon;
	public Text Recname;
	
	public Image CraftButton;
	public Text CraftButtonText;
    public Text AttText;
		
	/// <summary>
	/// Cached on first access and never refreshed, so slots added as children later are not picked
	/// up.
	/// </summary>
	IngredientItem[] _ingredients;
	
	public CraftingRecipe recipe;
	
	public static RecipeDetails Instance
	{
		get{
			if(_instance == null)
			{
				_instance = FindObjectOfType<RecipeDetails>();
			}
			return _instance;
		}
	}
	
	public IngredientItem[] ingredients
	{
		get
		{
			if(_ingredients == null)
			{
				_ingredients = GetComponentsInChildren<IngredientItem>();
			}
			return _ingredients;
		}
	}

    /// <summary>
    /// Assumes at least as many child slots as ingredients plus tools; UpdateCount and
    /// CheckCanCraft index those slots directly.
    /// </summary>
    public void Set(CraftingRecipe rcp)
    {
            
        recipe = rcp;		
        icon.sprite = ItemsSetup.Instance.GetItemSprite(rcp.result);
        Recname.text = ItemsSetup.Instance.GetName(rcp.result);

                
        for(int i=0; i < ingredients.Length; i++)
        {
            if(i < rcp.ingredients.Length)
            {
                ingredients[i].gameObject.SetActive(true);
                ingredients[i].Set(rcp.ingredients[i]);
            }
            else
                ingredients[i].gameObject.SetActive(false);
        }
            // Tools fill the slots after the ingredients, but only the first tool stays visible.
            // With 2 ingredients, 3 tools and 6 slots: slots 0-1 show ingredients, slot 2 shows
            // tool 0, slots 3-4 hold tools 1-2 but are hidden, and slot 5 is hidden.
            int tool=0;
            for(int i = rcp.ingredients.Length; i < ingredients.Length; i++){
                if(tool < rcp.needItems.Length){
                    ingredients[i].gameObject.SetActive(true);
                    ingredients[i].Set(rcp.needItems[tool]);
                }else
                        ingredients[i].gameObject.SetActive(false);
                if(tool > 0){
                    ingredients[i].gameObject.SetActive(false);
                }
                        
                tool++;
            }
                    
 
                // Counts must be refreshed before CheckCanCraft reads isEnough. The warning text
                // is hidden only on success; on failure CheckCanCraft may have just shown it.
                UpdateCount();        
                if(!CheckCanCraft()){

                        CraftButton.color = Color.red;
                }else{
                    this.AttText.enabled = false;
                    CraftButton.color = Color.white;


                }
            }

    public void UpdateCount()
    {
        for(int i=0; i < recipe.ingredients.Length; i++)
        {   
            ingredients[i].UpdateCount();
        }
        // If a tool after the first is held, it replaces the first as the one visible tool slot.
        // If none is held, the visibility set in Set stays.
        int firstToolSlot=recipe.ingredients.Length;
        for(int k=0; k<recipe.needItems.Length; k++){
            ingredients[k+firstToolSlot].UpdateContains();
            if(ingredients[k+firstToolSlot].isEnough){
                for(int j=0; j<recipe.needItems.Length; j++){
                    ingredients[j+firstToolSlot].gameObject.SetActive(false);
                }
                ingredients[k+firstToolSlot].gameObject.SetActive(true);
                break;
            }
        }       
    }
			
	public void Craft()
	{
        // Refreshed here so a stale panel cannot craft with items used up since Set.
        UpdateCount();
        if (CheckCanCraft()) {
            GameController.Instance.CraftItem(recipe);
            if(GameController.Instance.canloot){
                GameController.Instance.weaponController.UpdateBullet();
                // Only the first listed tool found in the backpack loses durability.
                for(int i=0; i<recipe.needItems.Length; i++){
                    if(InventoryBackpack.Instance.itemsDictionary.ContainsKey(recipe.needItems[i])){
                        int weaponIndex=GameController.Instance.weaponController.GetNumber(recipe.needItems[i]);
                        GameController.Instance.weaponController.weapons[weaponIndex].Durability-=5f;
                        // The tool is used up and fists equipped once durability reaches zero or
                        // below, e.g. 10 or 7 on the second craft.
                        if(GameController.Instance.weaponController.weapons[weaponIndex].Durability<=0){
                            GameController.Instance.ConsumeItem(GameController.Instance.weaponController.weapons[weaponIndex].itemType);
                            GameController.Instance.Equip(ItemType.Fists);
                        }
                        break;
                    }
                }
            }
        }
	}
	
	public bool CheckCanCraft()
	{
		bool result = true;
        if(GameController.Instance.playerLVL >= recipe.LvlNeed){
            CraftButtonText.text = "Craft";
            // A full backpack still allows crafting when the result already has an entry in the
            // backpack dictionary. The warning text stays enabled either way.
            if(GameController.Instance.playerData.InventorySize < GameController.Instance.playerData.InventoryMaxSize){
                result = true;
            }else{
                result = false;
                AttText.enabled = true;
                if(InventoryBackpack.Instance.itemsDictionary.ContainsKey(recipe.result)){
                    result = true;
                }
            }

            // Any single tool in the backpack is enough, once the backpack has room. With no tools
            // listed this loop is skipped and the backpack-space verdict stands.
            if(result){
                for(int i=recipe.ingredients.Length; i<recipe.needItems.Length+recipe.ingredients.Length; i++){
                    result = false;
                    if(ingredients[i].isEnough){
                        result=true;
                        break;
                    }
                }
            }
            if(result){
                // Every ingredient slot must report enough; one short slot fails the recipe.
                for(int i=0; i<recipe.ingredients.Length; i++)
                {
                    if(!ingredients[i].isEnough)
                    {
                        result = false;
                        break;
                    }
                }
            }

            // Checked last, so its button text replaces "Craft" even when the other checks passed.
            if(recipe.recList == RecipeList.Cook && !GameController.Instance.canCook){
                result=false;
                CraftButtonText.text = "Campfire is required";
            }
        }else{
            result=false;
            // For example, LvlNeed 5 with playerLVL 3 gives "Level 5 is required", and no other
            // check runs.
            CraftButtonText.text = "Level "+recipe.LvlNeed.ToString()+" is required";
        }
		return result;
	}
	
	
}
