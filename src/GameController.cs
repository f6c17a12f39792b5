using System.Collections.Generic;
using UnityEngine;

public class GameController : MonoBehaviour {
    static GameController _instance;
    public PlayerData playerData;
    public WeaponController weaponController;
    public BuildSaver buildsaver;
    public LootJournal lootJournal;

    // The build UI that Creator shows and hides.
    public GameObject btnCreator;
    public GameObject btnCreatorCancel;
    public GameObject Slider;
    public float fbGridSize;

    // The worn slots.
    public List<Slot> Slots = new List<Slot>();
    public int scores;
    public int playerLVL;
    public bool canCook;
    public bool canloot;

    public static GameController Instance {
        get {
            if (_instance == null) {
                _instance = FindObjectOfType<GameController>();
            }
            return _instance;
        }
    }

    void FixedUpdate() {
        playerData.UpdateStats();
    }

    /// <summary>
    /// One more of the item when the backpack has room for another kind or already holds this
    /// one; canloot tells whether it went in.
    /// </summary>
    public void LootTheItem(ItemType type) {
        var items = InventoryBackpack.Instance.itemsDictionary;
        canloot = items.ContainsKey(type) || items.Count < playerData.InventoryMaxSize;
        if (canloot) {
            int held;
            items.TryGetValue(type, out held);
            items[type] = held + 1;
            lootJournal.AddText(ItemsSetup.Instance.GetName(type), true);
            lootJournal.ImageRes.sprite = ItemsSetup.Instance.GetItemSprite(type);
        }
        playerData.InventorySize = items.Count;
    }

    public void ConsumeItem(ItemType type) {
        TakeItem(type, 1);
    }

    public void CraftItem(CraftingRecipe recipe) {
        foreach (var ingredient in recipe.ingredients) {
            TakeItem(ingredient.itemType, ingredient.count);
        }
        LootTheItem(recipe.result);
    }

    // The kind leaves the backpack when none is left.
    private void TakeItem(ItemType type, int count) {
        var items = InventoryBackpack.Instance.itemsDictionary;
        items[type] -= count;
        if (items[type] <= 0) {
            items.Remove(type);
        }
        playerData.InventorySize = items.Count;
    }

    public void Equip(ItemType type) {
        playerData.numberofweapon = weaponController.GetNumber(type);
    }

    /// <summary>
    /// Starts placing the item: Creator previews its prefab until CreateObj or CancelCreate,
    /// which hide the cancel button and the slider shown here.
    /// </summary>
    public void BuildItem(ItemType type) {
        var item = ItemsSetup.Instance.itemsDictionary[type];
        var creator = FindObjectOfType<Creator>();
        creator.obj = Instantiate(item.prefab, item.prefab.transform.position, item.prefab.transform.rotation) as GameObject;
        creator.objtype = type;
        creator.UpdateObj2(item.prefab, item.buildMode);
        btnCreatorCancel.transform.localScale = Vector3.one;
        Slider.transform.localScale = Vector3.one;
    }
}
