/*
 * The item data table: items is filled before Awake, which indexes it by ItemType, with the last
 * entry winning for a repeated type. The sprite and name lookups read that dictionary and throw
 * for a type that was never listed.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemsSetup : MonoBehaviour {
    static ItemsSetup _instance;
    public List<ItemStats> items = new List<ItemStats>();
    public Dictionary<ItemType, ItemStats> itemsDictionary = new Dictionary<ItemType, ItemStats>();

    public static ItemsSetup Instance {
        get {
            if (_instance == null) {
                _instance = FindObjectOfType<ItemsSetup>();
            }
            return _instance;
        }
    }

    void Awake() {
        foreach (var item in items) {
            itemsDictionary[item.itemType] = item;
        }
    }

    public Sprite GetItemSprite(ItemType type) {
        return itemsDictionary[type].sprite;
    }

    public string GetName(ItemType type) {
        return itemsDictionary[type].name;
    }
}
