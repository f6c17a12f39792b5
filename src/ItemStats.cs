using UnityEngine;

[System.Serializable]
public class ItemStats {

    public ItemType itemType;
    public string name;
    public Sprite sprite;
    // What GameController.BuildItem places, and how Creator places it.
    public GameObject prefab;
    public buildMode buildMode;

}
