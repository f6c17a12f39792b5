/*
 * Holds how many of each item kind are carried; Instance finds the first active InventoryBackpack
 * on first use and caches it.
 */
using System.Collections.Generic;
using UnityEngine;

public class InventoryBackpack : MonoBehaviour {
    static InventoryBackpack _instance;
    // How many of each kind are held.
    public Dictionary<ItemType, int> itemsDictionary = new Dictionary<ItemType, int>();

    public static InventoryBackpack Instance {
        get {
            if (_instance == null) {
                _instance = FindObjectOfType<InventoryBackpack>();
            }
            return _instance;
        }
    }
}
