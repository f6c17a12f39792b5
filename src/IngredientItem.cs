/*
 * One slot of the recipe panel. Set fills the icon and text either for an ingredient with a count
 * or for a tool, which counts as needing one. UpdateCount then writes held/need and sets isEnough,
 * so holding 2 wood against a need of 3 gives "2/3" and false. UpdateContains only checks whether
 * the kind is in the backpack.
 */
using UnityEngine;
using UnityEngine.UI;

public class IngredientItem : MonoBehaviour {
    public Image icon;
    public Text countText;
    public bool isEnough;
    private ItemType type;
    private int need;

    public void Set(Ingredient ingredient) {
        Set(ingredient.itemType);
        need = ingredient.count;
        countText.text = need.ToString();
    }

    public void Set(ItemType toolType) {
        type = toolType;
        need = 1;
        icon.sprite = ItemsSetup.Instance.GetItemSprite(type);
        countText.text = ItemsSetup.Instance.GetName(type);
    }

    public void UpdateCount() {
        int held;
        InventoryBackpack.Instance.itemsDictionary.TryGetValue(type, out held);
        isEnough = held >= need;
        countText.text = held + "/" + need;
    }

    public void UpdateContains() {
        isEnough = InventoryBackpack.Instance.itemsDictionary.ContainsKey(type);
    }
}
