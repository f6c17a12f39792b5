/*
 * Runs each gameplay job once through a freshly loaded scene and checks the visible outcome. Each
 * test changes inputs on the scene's objects, drives frames or fixed steps with Run, and then
 * reads player stats, HUD texts, inventory counts, build transforms and panel widgets. Loot and
 * Held are the shared helpers, and RuleTests also calls Loot. Because the engine's objects are
 * static, tests run one at a time.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's objects are static; one scene at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test for each job, through the scene as the start loads it.
public class JobTests {
    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts from its own freshly loaded
    /// scene.
    /// </summary>
    readonly Scene s = Scene.Load();

    /// <summary>
    /// Adds each item in order through the game controller's looting, so duplicates stack. It is
    /// internal so that RuleTests can reuse it.
    /// </summary>
    internal static void Loot(Scene scene, params ItemType[] items) {
        foreach (var item in items) scene.gc.LootTheItem(item);
    }

    /// <summary>
    /// Returns 0 for a type that was never added or was removed, because a failed TryGetValue
    /// leaves the out value at its default.
    /// </summary>
    static int Held(ItemType type) {
        int held;
        InventoryBackpack.Instance.itemsDictionary.TryGetValue(type, out held);
        return held;
    }

    [Fact]
    public void StatsChangeEachFixedStep() {
        var p = s.player;
        p.energyCurrent = 50f;
        p.underwaterCamera.transform.position = new Vector3(0f, -2f, 0f);
        // Over 50 steps, energy climbs from the 50 set above to 52, which is 0.04 per step.
        s.Run(50);
        Assert.Equal(52f, p.energyCurrent, 3);
        Assert.Equal(99.8f, p.fulnessCurrent, 3);
        Assert.Equal(97f, p.oxygenCurrent, 3);
        Assert.Equal(0.99f, p.barFulness.GetComponent<Image>().fillAmount);
        p.underwaterCamera.transform.position = new Vector3(0f, 2f, 0f);
        s.Run(1);
        // Above the water, one step adds 0.22 oxygen to the 97 that was left after the underwater
        // run.
        Assert.Equal(97.22f, p.oxygenCurrent, 3);
        // The water bar may be left unassigned, and the rad bar too when rad is not in use.
        p.barWater = null;
        p.useRad = false;
        p.barRad = null;
        s.Run(1);
        // The step still runs with both bars null.
        Assert.Equal(99.792f, p.waterCurrent, 3);
    }

    [Fact]
    public void ChangeStatsDamagesWhenAStatGoesBelowZero() {
        var p = s.player;
        p.fulnessCurrent = 2f;
        // Fulness starts at 2 and would go below zero. It is held at 0, and health ends at 85.
        p.ChangeStats(-10f, 0f, -5f, 0f, 0f, 0f);
        Assert.Equal(85f, p.healthCurrent);
        Assert.Equal(0f, p.fulnessCurrent);
        // Raises healthMax by 10 to 110 and WarmResistance by 1 to 4.
        p.ChangeMaxStats(10f, 0f, 0f, 1f);
        Assert.Equal(110f, p.healthMax);
        Assert.Equal(4f, p.WarmResistance);
    }

    [Fact]
    public void HudShowsTruncatedStatsAndScore() {
        s.player.healthMax = 10f;
        s.player.healthCurrent = 7.9f;
        s.player.radCurrent = 40.5f;
        s.gc.scores = 5;
        s.Run(1);
        // 7.9 is shown as 7, so the HUD truncates values instead of rounding them. Likewise, 40.5
        // is shown as 40 below.
        Assert.Equal("7/10", s.hud.Health.text);
        Assert.Equal("40/100", s.hud.Oxygen.text);
        Assert.Equal("5", s.hud.Gold.text);
    }

    [Fact]
    public void AmmoOfTheEquippedWeapon() {
        s.gc.Equip(ItemType.Pistol);
        s.Run(1);
        // The ammo text puts spaces around the slash, unlike the HUD's stat texts.
        Assert.Equal("12 / 90", s.player.WeaponStats.text);
    }

    [Fact]
    public void RecipePanelShowsTheRecipe() {
        Loot(s, ItemType.Wood, ItemType.Wood);
        s.panel.Set(s.boatRecipe);
        Assert.Equal("boat", s.panel.icon.sprite.name);
        Assert.Equal("Boat", s.panel.Recname.text);
        // Two of the three wood are held. Slot 1 shows the axe, and only two of the four
        // ingredient rows are active.
        Assert.Equal("2/3", s.panel.ingredients[0].countText.text);
        Assert.Equal("axe", s.panel.ingredients[1].icon.sprite.name);
        Assert.Equal(new[] { true, true, false, false }, s.panel.ingredients.Select(i => i.gameObject.activeSelf));
        // Red marks a recipe that can't be crafted yet.
        Assert.Equal(Color.red, s.panel.CraftButton.color);
        Assert.Equal("Craft", s.panel.CraftButtonText.text);
    }

    [Fact]
    public void CraftTakesIngredientsAndWearsTheTool() {
        Loot(s, ItemType.Wood, ItemType.Wood, ItemType.Wood, ItemType.Axe);
        s.panel.Set(s.boatRecipe);
        Assert.Equal(Color.white, s.panel.CraftButton.color);
        s.panel.Craft();
        Assert.Equal(0, Held(ItemType.Wood));
        Assert.Equal(1, Held(ItemType.Boat));
        // The axe sits at weapons[1] and loses durability with each craft.
        Assert.Equal(5f, s.gc.weaponController.weapons[1].Durability);
        s.panel.Craft();
        // With no wood left, the second Craft does nothing and the boat count stays at 1.
        Assert.Equal(1, Held(ItemType.Boat));
    }

    /// <summary>
    /// Starts a boat preview, aims the target and sets the turn slider. The preview only moves
    /// after the one step that follows.
    /// </summary>
    void PreviewBoat(Vector3 target, float turn) {
        Loot(s, ItemType.Boat);
        s.gc.BuildItem(ItemType.Boat);
        s.target.position = target;
        s.gc.Slider.GetComponent<Slider>().value = turn;
        s.Run(1);
    }

    [Fact]
    public void BuildPreviewSnapsTurnsAndRestsOnTheGround() {
        PreviewBoat(new Vector3(3.4f, 5f, 2.6f), 2f);
        // x and z snap from 3.4 and 2.6 to whole units 3 and 3, and y settles at 0.75 whatever the
        // target's height of 5.
        Assert.Equal(new Vector3(3f, 0.75f, 3f), s.creator.transform.position);
        Assert.Equal(180f, s.creator.transform.eulerAngles.y);
        // The confirm button stays hidden (x scale 0) until the boat is valid.
        Assert.Equal(0f, s.gc.btnCreator.transform.localScale.x);
        s.creator.gameObject.SendMessage("OnTriggerExit", s.water);
        s.Run(1);
        // Leaving the water turns the boat's material to "Of", and the button stays hidden.
        // Entering the water again turns it to "On".
        Assert.Equal("Of", s.creator.GetComponent<MeshRenderer>().material.name);
        Assert.Equal(0f, s.gc.btnCreator.transform.localScale.x);
        s.creator.gameObject.SendMessage("OnTriggerEnter", s.water);
        s.Run(1);
        Assert.Equal("On", s.creator.GetComponent<MeshRenderer>().material.name);
    }

    [Fact]
    public void ConfirmPlacesRecordsAndUsesUpTheItem() {
        PreviewBoat(new Vector3(20f, 5f, 0f), 1f);
        var boat = s.creator.obj;
        // Confirming moves the boat to (20, 0, 0), takes it from the inventory and records one
        // build with its item type and rotation. It also hides the cancel button and the slider.
        s.creator.CreateObj();
        Assert.Equal(new Vector3(20f, 0f, 0f), boat.transform.position);
        Assert.Equal(0, Held(ItemType.Boat));
        var saved = s.gc.buildsaver.builds.Single();
        Assert.Equal(ItemType.Boat, saved.itemType);
        // A turn of 1 is recorded as 45 degrees, while the turn of 2 above gave 180.
        Assert.Equal(new Vector3(0f, 45f, 0f), saved.rotation);
        Assert.Equal(Vector3.zero, s.gc.btnCreatorCancel.transform.localScale);
        Assert.Equal(Vector3.zero, s.gc.Slider.transform.localScale);
    }

    [Fact]
    public void CancelDestroysThePreviewedObject() {
        Loot(s, ItemType.Floor);
        s.gc.BuildItem(ItemType.Floor);
        var floor = s.creator.obj;
        Assert.Equal(1f, s.gc.btnCreatorCancel.transform.localScale.x);
        Assert.Equal(1f, s.gc.Slider.transform.localScale.x);
        s.creator.CancelCreate();
        // Comparing with == checks the engine's destroyed state, not only a null reference.
        Assert.True(floor == null);
        Assert.Equal(Vector3.zero, s.gc.btnCreatorCancel.transform.localScale);
        Assert.Equal(Vector3.zero, s.gc.Slider.transform.localScale);
        // The floor is still held, because only a confirmed build uses up the item.
        Assert.Equal(1, Held(ItemType.Floor));
    }

    [Fact]
    public void TakingOffClothesOnceReturnsThemAndLowersStats() {
        // The second click must not return the jacket again. The count stays at 1, while healthMax
        // and healthCurrent both drop to 90.
        s.armory.Onclick();
        s.armory.Onclick();
        Assert.Same(s.emptySlot, s.armory.SlotImage.sprite);
        Assert.Empty(s.gc.Slots);
        Assert.Equal(1, Held(ItemType.Jacket));
        Assert.Equal(90f, s.player.healthMax);
        Assert.Equal(90f, s.player.healthCurrent);
    }

    [Fact]
    public void FlowerGivesItsValueOnceItsTreeIsGone() {
        s.player.healthCurrent = 50f;
        // At step 60 the flower's loot count is 2.
        s.Run(60, 1.01f);
        Assert.Equal(2, s.flower.treec.loot.ingredients[0].count);
        Object.Destroy(s.flower.treec.gameObject);
        s.Run(1, 1.01f);
        // Once the tree is destroyed, the next step adds 10 health (50 to 60) and removes the
        // flower.
        Assert.Equal(60f, s.player.healthCurrent);
        Assert.True(s.flower == null);
    }

    [Fact]
    public void EditorToolSwapsTreesForPrefabCopies() {
        s.tool.doIt = true;
        s.Run(1);
        // Skip(1) drops the tool's own transform, leaving only the child copies.
        var copies = s.tool.GetComponentsInChildren<Transform>().Skip(1).ToArray();
        Assert.Equal(new[] { "Pine", "Pine" }, copies.Select(t => t.gameObject.name));
        Assert.Equal(new Vector3(10f, 0f, 30f), copies[1].position);
        Assert.Empty(s.tool.GetComponentsInChildren<Tree>());
        // doIt goes back to false after one step, so the swap runs once for each request.
        Assert.False(s.tool.doIt);
    }
}
