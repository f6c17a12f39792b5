// The engine's part: the scene built in code, as the engine would load it (objects made inactive,
// given the scene's values, then activated so that Awake sees them), and the frame loop.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the scene's objects in code, keeps references to the ones the host program drives, and
/// steps time with its own fixed-step accumulator.
/// </summary>
public class Scene {
    public GameController gc;
    public PlayerData player;
    public PlayerController controller;
    public InfoGrid hud;
    public RecipeDetails panel;
    public Creator creator;
    public Transform target;
    public BoxCollider water, marker;
    public ArmoryItemSprite armory;
    public Flower flower;
    public ChangeObjectToPrefab tool;
    /// <summary>
    /// The same sprite serves as the Fists item's picture and as the armory slot's empty picture,
    /// so an empty slot prints as "empty slot".
    /// </summary>
    public Sprite emptySlot = new Sprite { name = "empty slot" };
    /// <summary>
    /// Three wood make a boat, provided an axe is held and the player is at level 1, which matches
    /// gc.playerLVL.
    /// </summary>
    public CraftingRecipe boatRecipe = new CraftingRecipe {
        result = ItemType.Boat, LvlNeed = 1, recList = RecipeList.Buildings, needItems = new[] { ItemType.Axe },
        ingredients = new[] { new Ingredient { itemType = ItemType.Wood, count = 3 } },
    };
    /// <summary>
    /// Holds every object made through Add, in creation order; Load activates them in this order,
    /// which is also the order in which their Awake calls run.
    /// </summary>
    readonly List<GameObject> loaded = new List<GameObject>();
    /// <summary>
    /// The time not yet spent on fixed steps, carried over from one frame to the next.
    /// </summary>
    float fixedTime;

    // Unloads whatever scene is running and loads this one.
    public static Scene Load() {
        // FindObjectsOfType returns active objects only, so an inactive object from an earlier
        // scene is left in place.
        foreach (var go in Object.FindObjectsOfType<GameObject>()) Object.Destroy(go);
        Time.timeScale = 1f;
        var scene = new Scene();
        // Build leaves every object it makes through Add inactive, so no Awake runs until all
        // fields are set.
        scene.Build();
        // Activation runs each Awake in creation order; ItemsSetup builds its dictionary here, and
        // WearJacket and all later lookups depend on it.
        foreach (var go in scene.loaded) go.SetActive(true);
        // WearJacket comes after the Awake calls, so the worn jacket replaces the picture that
        // Awake left.
        scene.WearJacket();
        scene.Send("Start");
        return scene;
    }

    /// <summary>
    /// Each frame sets the delta, runs as many FixedUpdates as there are whole fixed steps in the
    /// carried time, and then runs one Update; at the default 0.02 that is one FixedUpdate per
    /// frame, and at 1.01 it alternates between 50 and 51.
    /// </summary>
    public void Run(int frames, float deltaTime = 0.02f) {
        for (int i = 0; i < frames; i++) {
            Time.deltaTime = deltaTime;
            for (fixedTime += deltaTime; fixedTime >= Time.fixedDeltaTime; fixedTime -= Time.fixedDeltaTime) {
                Send("FixedUpdate");
            }
            Send("Update");
        }
    }

    void Send(string message) {
        // The objects are gathered before any message goes out, so an object created during the
        // pass waits until the next one; SendMessage here does not check enabled, so disabled
        // behaviours get Update too.
        foreach (var go in Object.FindObjectsOfType<GameObject>()) go.SendMessage(message);
    }

    /// <summary>
    /// The object is made inactive and parented before the component is added, so the component's
    /// Awake waits for Load.
    /// </summary>
    T Add<T>(string name, Transform parent = null) where T : Component, new() {
        var go = new GameObject(name);
        go.SetActive(false);
        go.transform.parent = parent;
        loaded.Add(go);
        return go.AddComponent<T>();
    }

    Text Label(string name) => Add<Text>(name);

    static Sprite Icon(string name) => new Sprite { name = name };

    void Build() {
        controller = Add<PlayerController>("Player");

        gc = Add<GameController>("GameController");
        var main = gc.gameObject;
        gc.fbGridSize = 0.5f;
        gc.playerLVL = 1;
        // The body slot starts worn, which matches the jacket that WearJacket puts on.
        gc.Slots.Add(Slot.body);
        gc.btnCreator = Add<Image>("btnCreator").gameObject;
        gc.btnCreatorCancel = Add<Image>("btnCreatorCancel").gameObject;
        // The cancel button starts hidden by a zero scale; BuildItem shows it by setting the scale
        // to one.
        gc.btnCreatorCancel.transform.localScale = Vector3.zero;
        gc.Slider = Add<Slider>("Slider").gameObject;

        // PlayerData, WeaponController, InventoryBackpack, BuildSaver, LootJournal and ItemsSetup
        // all sit on the GameController object, so the ones with an Instance property find it
        // there.
        player = gc.playerData = main.AddComponent<PlayerData>();
        player.healthMax = player.energyMax = player.fulnessMax = player.oxygenMax = 100f;
        player.waterMax = player.radMax = player.warmmax = 100f;
        player.barHealth = Add<StatBar>("barHealth");
        player.barEnergy = Add<StatBar>("barEnergy");
        player.barRad = Add<StatBar>("barRad");
        player.barFulness = Add<StatBar>("barFulness");
        player.barOxygen = Add<StatBar>("barOxygen");
        player.barWater = Add<StatBar>("barWater");
        player.barWarm = Add<StatBar>("barWarm");
        // StatBar.SetCurrent reads the Image on its own object, so each bar gets one.
        foreach (var bar in new[] { player.barHealth, player.barEnergy, player.barRad, player.barFulness, player.barOxygen, player.barWater, player.barWarm }) {
            bar.gameObject.AddComponent<Image>();
        }
        player.WeaponStats = Label("WeaponStats");
        player.redEffectAnimator = Add<Animator>("RedEffect");
        player.underwaterCamera = Add<UnderwaterCamera>("Camera");
        player.underwaterCamera.transform.position = new Vector3(0f, 1.7f, 0f);

        player.wc = gc.weaponController = main.AddComponent<WeaponController>();
        // This order sets GetNumber's indices: Fists is 0, Axe is 1 and Pistol is 2.
        gc.weaponController.weapons = new[] {
            new Weapon { itemType = ItemType.Fists },
            new Weapon { itemType = ItemType.Axe, Durability = 10f },
            new Weapon { itemType = ItemType.Pistol, bulletsInMag = 12, bulletsMag = 3, bulletsMagSize = 30 },
        };
        main.AddComponent<InventoryBackpack>();
        gc.buildsaver = main.AddComponent<BuildSaver>();
        gc.lootJournal = main.AddComponent<LootJournal>();
        gc.lootJournal.journalText = Label("JournalText");
        gc.lootJournal.ImageRes = Add<Image>("JournalIcon");

        // The same mesh object goes both to the floor prefab and to the marker's TrueMesh list.
        var floorMesh = new Mesh { name = "Floor" };
        // The list is filled while the object is inactive; ItemsSetup.Awake indexes it when Load
        // activates the object.
        var items = main.AddComponent<ItemsSetup>().items;
        items.Add(new ItemStats { itemType = ItemType.Fists, name = "Fists", sprite = emptySlot });
        items.Add(new ItemStats { itemType = ItemType.Wood, name = "Wood", sprite = Icon("wood") });
        items.Add(new ItemStats { itemType = ItemType.Stone, name = "Stone", sprite = Icon("stone") });
        items.Add(new ItemStats { itemType = ItemType.Axe, name = "Axe", sprite = Icon("axe") });
        items.Add(new ItemStats { itemType = ItemType.Pistol, name = "Pistol", sprite = Icon("pistol") });
        items.Add(new ClothesStats { itemType = ItemType.Jacket, name = "Jacket", sprite = Icon("jacket"), AddHealth = 10f, AddWarm = 20f, WarmCoaf = 1f });
        items.Add(new ItemStats { itemType = ItemType.Floor, name = "Floor", sprite = Icon("floor"), buildMode = buildMode.OnlyFloorCraft, prefab = Prefab(floorMesh, new Vector3(2f, 0.2f, 2f), Vector3.zero) });
        items.Add(new ItemStats { itemType = ItemType.Boat, name = "Boat", sprite = Icon("boat"), buildMode = buildMode.Normal, prefab = Prefab(new Mesh { name = "Boat" }, new Vector3(2f, 1f, 4f), new Vector3(0f, 90f, 0f)) });

        hud = Add<InfoGrid>("InfoGrid");
        hud.Health = Label("Health");
        hud.Energy = Label("Energy");
        hud.Food = Label("Food");
        hud.Oxygen = Label("Oxygen");
        hud.Gold = Label("Gold");

        panel = Add<RecipeDetails>("RecipeDetails");
        panel.icon = Add<Image>("RecipeIcon");
        panel.Recname = Label("RecipeName");
        panel.CraftButton = Add<Image>("CraftButton");
        panel.CraftButtonText = Label("CraftButtonText");
        panel.AttText = Label("AttText");
        // Four ingredient slots are made as children of the panel, each with its Image and Text on
        // its own object.
        for (int i = 0; i < 4; i++) {
            var slot = Add<IngredientItem>("Ingredient" + i, panel.transform);
            slot.icon = slot.gameObject.AddComponent<Image>();
            slot.countText = slot.gameObject.AddComponent<Text>();
        }

        // A box spans its position plus or minus half its scale, so the ground covers x -50 to 15,
        // y -1 to 0 and z -50 to 50.
        var ground = Add<BoxCollider>("Ground");
        ground.transform.position = new Vector3(-17.5f, -0.5f, 0f);
        ground.transform.localScale = new Vector3(65f, 1f, 100f);
        // The water covers x 15 to 25, y -1.5 to -0.5 and z -5 to 5, and is a trigger on layer 4;
        // Raycast checks only enabled, so it still hits this box, and a ray pointing down from
        // (20.2, 5, 0.4) meets its top at y -0.5.
        water = Add<BoxCollider>("Water");
        water.isTrigger = true;
        water.gameObject.layer = LayerMask.NameToLayer("Water");
        water.transform.position = new Vector3(20f, -1f, 0f);
        water.transform.localScale = new Vector3(10f, 1f, 10f);
        // The marker faces yaw 90 and lists the floor mesh as placeable on it.
        marker = Add<BoxCollider>("FloorMarker");
        marker.transform.position = new Vector3(-4f, 0f, 2f);
        marker.transform.eulerAngles = new Vector3(0f, 90f, 0f);
        marker.gameObject.AddComponent<MeshRenderer>();
        marker.gameObject.AddComponent<CreatorMeshPlace>().TrueMesh = new[] { floorMesh };

        // Target is made with new GameObject rather than Add, so it is active at once and is not
        // in loaded.
        target = new GameObject("Target").transform;
        creator = Add<Creator>("Creator");
        creator.gameObject.AddComponent<MeshFilter>();
        creator.gameObject.AddComponent<MeshRenderer>();
        creator.target = target;
        creator.On = new Material { name = "On" };
        creator.Of = new Material { name = "Of" };

        armory = Add<ArmoryItemSprite>("ArmorySlot");
        armory.gameObject.AddComponent<Image>().sprite = emptySlot;

        // The tree's loot has one Wood ingredient whose count stays 0 until Flower sets it.
        var tree = Add<TreeController>("Tree");
        tree.loot = new CraftingRecipe { ingredients = new[] { new Ingredient { itemType = ItemType.Wood } } };
        flower = Add<Flower>("Flower");
        flower.treec = tree;
        flower.gethealthmax = 10f;

        tool = Add<ChangeObjectToPrefab>("Forest");
        // The replacement prefab is an ordinary active object kept outside loaded.
        tool.prefab = new GameObject("Pine");
        for (int i = 0; i < 2; i++) {
            var old = Add<Tree>("OldTree" + i, tool.transform);
            // The old trees stand at x 0 and x 10, both at z 30, and both are children of Forest.
            old.transform.position = new Vector3(10f * i, 0f, 30f);
        }
    }

    // Stands for a prefab asset: the mesh it shows, its size and the offsets Creator places it with.
    GameObject Prefab(Mesh mesh, Vector3 scale, Vector3 offsetRotation) {
        // The prefab is made through Add, so Load activates it like any scene object, and
        // Instantiate copies that active state.
        var reference = Add<ReferenceOnMeshFilter>(mesh.name);
        reference.Mesh = reference.gameObject.AddComponent<MeshFilter>();
        reference.Mesh.sharedMesh = mesh;
        reference.offsetPosition = new Vector3(0f, 0.25f, 0f);
        reference.offsetRotation = offsetRotation;
        // Instantiate copies this local scale, so the boat clone that BuildItem makes starts at
        // (2, 1, 4).
        reference.transform.localScale = scale;
        return reference.gameObject;
    }

    // Saved with the game: the garment worn in the armory slot, over the empty picture of Awake.
    void WearJacket() {
        armory.Type = ItemType.Jacket;
        armory.slot = Slot.body;
        // This lookup needs ItemsSetup's dictionary, so it works only after activation.
        armory.SlotImage.sprite = ItemsSetup.Instance.GetItemSprite(ItemType.Jacket);
    }
}
