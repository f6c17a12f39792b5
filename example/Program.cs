// The start: loads the scene, runs the frame loop and plays the player's part, one step for each
// job, printing what the HUD, the panels, the backpack and the objects show.
using System;
using System.Linq;
using UnityEngine;

var scene = Scene.Load();
var gc = scene.gc;
var player = scene.player;
var creator = scene.creator;
Hud("Loaded");

// Three wood and one stone go in one at a time; each call adds one to that kind's count when the
// backpack already holds the kind or has room for another kind.
foreach (var item in new[] { ItemType.Wood, ItemType.Wood, ItemType.Wood, ItemType.Stone }) gc.LootTheItem(item);
Backpack("Looted wood and stone");

// The boat recipe needs three wood and lists the axe in needItems, and no axe is held yet.
scene.panel.Set(scene.boatRecipe);
Panel("Boat recipe without a tool");
scene.panel.Craft();
// The backpack is printed after Craft, so the output shows whether the wood was taken.
Backpack("Craft refused");
gc.LootTheItem(ItemType.Axe);
// The recipe is set again after the axe is looted, so the panel is drawn from the backpack as it
// now stands.
scene.panel.Set(scene.boatRecipe);
Panel("Boat recipe with the axe");
scene.panel.Craft();
// weapons[1] is the axe, because Scene builds the list as Fists, Axe, Pistol; the axe's durability
// starts at 10.
Backpack($"Crafted (axe durability {gc.weaponController.weapons[1].Durability})");

gc.LootTheItem(ItemType.Pistol);
// Equip stores the pistol's index in that list, which is 2, as the player's weapon number.
gc.Equip(ItemType.Pistol);
scene.Run(1);
Console.WriteLine($"Equipped the pistol: ammo {player.WeaponStats.text}");

gc.BuildItem(ItemType.Boat);
// The Ground box spans x -50 to 15, and the Water box spans x 15 to 25 and z -5 to 5, so this
// point lies over the ground, and the later point (20.2, 5, 0.4) lies over the water.
scene.target.position = new Vector3(3.4f, 5f, 2.6f);
gc.Slider.GetComponent<UnityEngine.UI.Slider>().value = 2f;
scene.Run(1);
Build("Boat over the ground");
// Trigger messages are sent by hand, because the frame loop raises no trigger events.
creator.gameObject.SendMessage("OnTriggerExit", scene.water);
scene.Run(1);
Build("Boat left the water");
scene.target.position = new Vector3(20.2f, 5f, 0.4f);
creator.gameObject.SendMessage("OnTriggerEnter", scene.water);
scene.Run(1);
Build("Boat over the water");
creator.CreateObj();
// Last gives the newest record, since AddBuild appends to the list.
var saved = gc.buildsaver.builds.Last();
Console.WriteLine($"Placed: {saved.itemType} at {saved.position}, rotation {saved.rotation}, scale {saved.scale}; " +
    $"confirm button scale {gc.btnCreator.transform.localScale}");
Backpack("After the build");

gc.LootTheItem(ItemType.Floor);
gc.BuildItem(ItemType.Floor);
scene.Run(1);
Console.WriteLine($"Floor build: marker shown {scene.marker.GetComponent<MeshRenderer>().enabled}");
creator.gameObject.SendMessage("OnTriggerEnter", scene.marker);
scene.Run(1);
Console.WriteLine($"On the marker: floor at {creator.obj.transform.position}, rotation {creator.obj.transform.eulerAngles}");
// The floor is kept before CancelCreate so that its bool cast afterwards shows whether it was
// destroyed, since a destroyed object casts to false.
var floor = creator.obj;
creator.CancelCreate();
Console.WriteLine($"Cancelled: floor exists {(bool)floor}, marker shown {scene.marker.GetComponent<MeshRenderer>().enabled}, " +
    $"cancel button scale {gc.btnCreatorCancel.transform.localScale}");

Console.WriteLine($"Armory slot shows {scene.armory.SlotImage.sprite.name}, max health {player.healthMax}");
scene.armory.Onclick();
Console.WriteLine($"Took off the jacket: slot shows {scene.armory.SlotImage.sprite.name}, worn slots {gc.Slots.Count}, max health {player.healthMax}");
Backpack("Jacket back");
scene.armory.Onclick();
Console.WriteLine($"Clicked the empty slot: max health {player.healthMax}");

var tree = scene.flower.treec;
// With a delta of 1.01 and a fixed step of 0.02, each frame runs 50 or 51 FixedUpdates, and the
// 0.01 left over carries to the next frame, so the 60 frames run about 3030 in all.
scene.Run(60, 1.01f);
Console.WriteLine($"Flower after 60 ticks: scale {scene.flower.transform.localScale}, tree loot {tree.loot.ingredients[0].count}");
// Destroy takes effect at once, so the next frame no longer finds the tree.
UnityEngine.Object.Destroy(tree.gameObject);
scene.Run(1, 1.01f);
Hud($"Tree gone, flower exists {(bool)scene.flower}");

scene.tool.doIt = true;
scene.Run(1);
// GetComponentsInChildren lists the Forest object's own Transform before its children, so Forest's
// name comes first.
Console.WriteLine("Editor tool: " + string.Join(", ", scene.tool.GetComponentsInChildren<Transform>().Select(t => t.gameObject.name)));

player.ChangeStats(-10f, -5f, -45f, 0f, 0f, 0f);
Hud("Hurt and hungry");
while (!gc.lootJournal.journalText.text.Contains("hungry")) scene.Run(50);
Hud($"Journal: {gc.lootJournal.journalText.text}");
// Subtracting the current health brings health to exactly 0.
player.ChangeHealth(-player.healthCurrent);
Console.WriteLine($"Health 0: player active {scene.controller.isActive}, game {player.gameState}");

void Hud(string step) {
    // One frame runs first, so displays refreshed in Update show the step's changes.
    scene.Run(1);
    var hud = scene.hud;
    Console.WriteLine($"{step}: health {hud.Health.text}, energy {hud.Energy.text}, food {hud.Food.text}, " +
        $"rad {hud.Oxygen.text}, score {hud.Gold.text}, health bar {player.barHealth.GetComponent<UnityEngine.UI.Image>().fillAmount}");
}

void Backpack(string step) {
    var items = InventoryBackpack.Instance.itemsDictionary.Select(pair => $"{pair.Key} x{pair.Value}");
    Console.WriteLine($"{step}: backpack {string.Join(", ", items)}");
}

void Panel(string step) {
    var panel = scene.panel;
    // Only the ingredient slots left active are listed.
    var slots = panel.ingredients.Where(slot => slot.gameObject.activeSelf).Select(slot => $"{slot.icon.sprite.name} {slot.countText.text}");
    // The button counts as red only when its colour equals Color.red exactly; any other colour
    // prints as white.
    Console.WriteLine($"{step}: {panel.Recname.text} ({panel.icon.sprite.name}), needs {string.Join(", ", slots)}, " +
        $"button {(panel.CraftButton.color.Equals(Color.red) ? "red" : "white")} \"{panel.CraftButtonText.text}\"");
}

void Build(string step) {
    Console.WriteLine($"{step}: preview at {creator.transform.position}, yaw {creator.transform.eulerAngles.y}, " +
        $"material {creator.GetComponent<MeshRenderer>().material.name}, confirm button scale {gc.btnCreator.transform.localScale.x}");
}
