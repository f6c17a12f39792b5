/*
 * Checks, one branch at a time, the conditions that the jobs depend on. It covers crafting
 * requirements, tool wear, which builds use the floor marker, the flower's life cycle,
 * stat-warning timing and death conditions. Each case puts the scene's objects into a state and
 * then reads the panel, inventory, transforms or game state.
 */
using UnityEngine;
using Xunit;

// The rules and branches that the jobs rest on.
public class RuleTests {
    readonly Scene s = Scene.Load();

    /// <summary>
    /// Set must come first: it loads the recipe and writes the button text that some checks read
    /// afterwards.
    /// </summary>
    bool CanCraft(CraftingRecipe recipe) {
        s.panel.Set(recipe);
        return s.panel.CheckCanCraft();
    }

    [Fact]
    public void CraftingChecks() {
        JobTests.Loot(s, ItemType.Wood, ItemType.Wood, ItemType.Wood);
        // Three wood are not enough without the axe, which is a required item.
        Assert.False(CanCraft(s.boatRecipe));
        JobTests.Loot(s, ItemType.Axe);
        Assert.True(CanCraft(s.boatRecipe));

        s.gc.playerLVL = 0;
        Assert.False(CanCraft(s.boatRecipe));
        Assert.Equal("Level 1 is required", s.panel.CraftButtonText.text);
        // The level is set back so that the later checks only test their own condition.
        s.gc.playerLVL = 1;

        var stone = new CraftingRecipe { result = ItemType.Stone, ingredients = s.boatRecipe.ingredients, needItems = s.boatRecipe.needItems };
        s.player.InventoryMaxSize = 2;
        // With the maximum at 2 and wood and axe already filling two kinds, a new result kind has
        // no room. A pistol can't be looted either.
        Assert.False(CanCraft(stone));
        s.gc.LootTheItem(ItemType.Pistol);
        Assert.False(s.gc.canloot);
        InventoryBackpack.Instance.itemsDictionary[ItemType.Stone] = 1;
        // Once a stone entry exists, the crafted stone stacks onto it and fits, even though the
        // inventory now holds three kinds.
        Assert.True(CanCraft(stone));

        s.gc.ConsumeItem(ItemType.Wood);
        // Dropping to two wood makes the boat uncraftable again.
        Assert.False(CanCraft(s.boatRecipe));

        // This recipe has no ingredients, so only the campfire condition decides.
        var cook = new CraftingRecipe { result = ItemType.Stone, recList = RecipeList.Cook };
        Assert.False(CanCraft(cook));
        Assert.Equal("Campfire is required", s.panel.CraftButtonText.text);
        s.gc.canCook = true;
        Assert.True(CanCraft(cook));
    }

    [Fact]
    public void ToolIsUsedUpOnceItsDurabilityRunsOut() {
        var axe = s.gc.weaponController.weapons[1];
        JobTests.Loot(s, ItemType.Wood, ItemType.Wood, ItemType.Wood, ItemType.Wood, ItemType.Wood, ItemType.Wood, ItemType.Axe);
        s.gc.Equip(ItemType.Axe);
        axe.Durability = 7f;
        s.panel.Set(s.boatRecipe);
        // A craft starting from durability 7 leaves the axe in the inventory. The second craft
        // runs it out, removes the axe and resets the equipped weapon to 0.
        s.panel.Craft();
        Assert.True(InventoryBackpack.Instance.itemsDictionary.ContainsKey(ItemType.Axe));
        s.panel.Set(s.boatRecipe);
        s.panel.Craft();
        Assert.False(InventoryBackpack.Instance.itemsDictionary.ContainsKey(ItemType.Axe));
        Assert.Equal(0, s.player.numberofweapon);
    }

    [Fact]
    public void FloorOnlyBuildsTakeTheMarkersPose() {
        var marker = s.marker.GetComponent<MeshRenderer>();
        s.gc.BuildItem(ItemType.Boat);
        // A boat build keeps the marker hidden. A floor build shows both its renderer and the
        // marker itself.
        Assert.False(marker.enabled);
        s.creator.CancelCreate();
        s.gc.BuildItem(ItemType.Floor);
        Assert.True(marker.enabled && s.marker.enabled);
        s.Run(1);
        // A floor preview off any marker is "Of".
        Assert.Equal("Of", s.creator.GetComponent<MeshRenderer>().material.name);

        s.creator.gameObject.SendMessage("OnTriggerEnter", s.marker);
        // Touching the marker gives the floor the marker's position (-4, 0, 2) and a 90 degree
        // turn.
        Assert.Equal(new Vector3(-4f, 0f, 2f), s.creator.obj.transform.position);
        Assert.Equal(new Vector3(0f, 90f, 0f), s.creator.obj.transform.eulerAngles);
        s.creator.gameObject.SendMessage("OnTriggerExit", s.marker);
        s.creator.gameObject.SendMessage("OnTriggerEnter", s.water);
        s.Run(1);
        // Back off the marker and in the water, the floor returns to the origin and stays "Of".
        Assert.Equal(Vector3.zero, s.creator.obj.transform.position);
        Assert.Equal("Of", s.creator.GetComponent<MeshRenderer>().material.name);
    }

    [Fact]
    public void FlowerGrowsRipensAndWithers() {
        var loot = s.flower.treec.loot.ingredients[0];
        s.Run(10, 1.01f);
        // Ten steps in, the loot count is 1 and the scale is (0.2, 0.6, 0.6). At 60 steps the
        // count is 2, and at 160 it is back to 1 with the x scale at 0.8.
        Assert.Equal(1, loot.count);
        Assert.Equal(new Vector3(0.2f, 0.6f, 0.6f), s.flower.transform.localScale);
        s.Run(50, 1.01f);
        Assert.Equal(2, loot.count);
        s.Run(100, 1.01f);
        Assert.Equal(1, loot.count);
        Assert.Equal(0.8f, s.flower.transform.localScale.x, 3);
        s.Run(40, 1.01f);
        // The flower still exists after 200 steps and is destroyed on step 201.
        Assert.False(s.flower == null);
        s.Run(1, 1.01f);
        Assert.True(s.flower == null);
    }

    [Fact]
    public void EmptyStatHurtsAndTheWarningRepeatsOnItsTimer() {
        var p = s.player;
        p.fulnessCurrent = 0f;
        p.healthCurrent = 50f;
        s.Run(1);
        // One step at zero fulness costs 0.004 health.
        Assert.Equal(49.996f, p.healthCurrent, 4);
        Assert.Equal("I am hungry", s.gc.lootJournal.journalText.text);
        Assert.False(s.gc.lootJournal.ImageRes.enabled);

        s.gc.lootJournal.journalText.text = "";
        // After the first warning, 999 more steps stay silent, and the 1000th step shows it again.
        s.Run(999);
        Assert.Equal("", s.gc.lootJournal.journalText.text);
        s.Run(1);
        Assert.Equal("I am hungry", s.gc.lootJournal.journalText.text);
    }

    [Fact]
    public void DeathOnlyWhileActiveAndTimeRuns() {
        s.controller.isActive = false;
        // Damage taken while the controller is inactive doesn't end the game.
        s.player.ChangeHealth(-100f);
        Assert.Equal(GameState.Play, s.player.gameState);
        s.controller.isActive = true;
        // With time stopped, UpdateHealth doesn't end the game either.
        Time.timeScale = 0f;
        s.player.UpdateHealth();
        Assert.Equal(GameState.Play, s.player.gameState);
        // Time.timeScale is static and must be restored, or later tests would run with time
        // stopped.
        Time.timeScale = 1f;
        s.player.UpdateHealth();
        Assert.Equal(GameState.Lose, s.player.gameState);
        // Losing also deactivates the controller.
        Assert.False(s.controller.isActive);
    }
}
