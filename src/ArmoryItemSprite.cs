/*
 * Drives a clickable equipment-slot image: clicking unequips the held item by restoring the slot's
 * starting sprite, returning the item to the inventory, resetting the slot to Fists and removing
 * the item's clothing bonuses from the player's stats.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ArmoryItemSprite : MonoBehaviour
{
    public Sprite TempSprite;
    public Image SlotImage;
    public ItemType Type;
    public Slot slot;

    void Start()
    {
    }

    private void Awake()
    {
        SlotImage = GetComponent<Image>();
        // Captures the starting sprite so Onclick can restore it later.
        TempSprite = SlotImage.sprite;
    }

    public void Onclick()
    {
        var item = ItemsSetup.Instance.itemsDictionary[Type];
        ClothesStats clothes = item as ClothesStats;
        // Fists marks an empty slot, so clicking it does nothing.
        if (Type != ItemType.Fists)
        {
            SlotImage.sprite = TempSprite;
            GameController.Instance.Slots.Remove(slot);
            GameController.Instance.LootTheItem(Type); // вернуть айтем в инвентарь
            Type = ItemType.Fists;
            GameController.Instance.playerData.ChangeMaxStats(-clothes.AddHealth, - clothes.AddEnergy, - clothes.AddWarm, - clothes.WarmCoaf);
            GameController.Instance.playerData.ChangeStats(-clothes.AddHealth, 0f, 0f, 0f, 0f, 0f);

        }
    }
}
