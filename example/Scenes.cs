/*
 * Builds each scene in code when StandIn asks for it by name. Build sends MainMenu to the menu
 * builder and any of the three world names to Game, which lays out the same world for each of
 * them. Small helpers make plain objects, UI objects, labels, box colliders and five-slot label
 * sets, and the builders wire the scripts' public fields to one another as an inspector would.
 * Order matters where wiring reads an earlier setting, such as an item place copying its storage's
 * isInventory. Item IDs are indexes into the items database's list, and several other lists are
 * matched to each other by index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityStandardAssets.Characters.FirstPerson;

/// <summary>
/// Builds the scenes in code, as the scene files would: objects, names, tags, layers and the
/// inspector's fields. Art is a named blank sprite or sound.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Layer numbers; masks are built as 1 &lt;&lt; layer, so itemsLayer 8 gives 256, storageLayer
	/// 9 gives 512 and enemiesLayer 10 gives 1024.
	/// </summary>
	public const int itemsLayer = 8, storageLayer = 9, enemiesLayer = 10;
	/// <summary>
	/// The names Build accepts for game scenes; the main menu labels one world button per name.
	/// </summary>
	public static readonly string[] worlds = { "Forest_NewGame", "AlwaysWinterLand_NewGame", "CartoonLowPolyForest_NewGame" };

	/// <summary>
	/// An unknown name prints a message and builds nothing.
	/// </summary>
	public static void Build (string name)
	{
		if (name == "MainMenu") MainMenu ();
		else if (Array.IndexOf (worlds, name) >= 0) Game (name);
		else Console.WriteLine ("no scene " + name);
	}

	/// <summary>
	/// The parent is set before localPosition, so x, y, z are relative to the parent; with no
	/// parent they are world coordinates.
	/// </summary>
	static GameObject Obj (string name, GameObject parent = null, float x = 0f, float y = 0f, float z = 0f)
	{
		var go = new GameObject (name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3 (x, y, z);
		return go;
	}

	/// <summary>
	/// The RectTransform marks the object as UI for Host's look output. Panels passed active false
	/// stay hidden from Find and look until a script shows them.
	/// </summary>
	static GameObject UI (string name, GameObject parent, bool active = true)
	{
		var go = new GameObject (name, typeof (RectTransform));
		go.transform.parent = parent.transform;
		go.SetActive (active);
		return go;
	}

	static Text Label (string name, GameObject parent, string text = "")
	{
		Text t = UI (name, parent).AddComponent<Text> ();
		t.text = text;
		return t;
	}

	/// <summary>
	/// A box collider of the given size. With trigger set, it reports entering objects instead of
	/// blocking them.
	/// </summary>
	static Collider Box (GameObject go, float x, float y, float z, bool trigger = false)
	{
		Collider c = go.AddComponent<Collider> ();
		c.size = new Vector3 (x, y, z);
		c.isTrigger = trigger;
		return c;
	}

	/// <summary>Five slot labels, each set on the scripts' fields FIELD01..FIELD05.</summary>
	static void Slots (string name, GameObject parent, string field, params object[] scripts)
	{
		// Each label goes to the field named field + "0" + i on every script given:
		// "text_loadSlot_" with i = 1 gives text_loadSlot_01. Every script must declare all five
		// fields, or GetField returns null and SetValue throws. Scripts given together share the
		// same five labels.
		for (int i = 1; i <= 5; i++) {
			Text text = Label (name + "_0" + i, parent, "slot " + i);
			foreach (object script in scripts) script.GetType ().GetField (field + "0" + i).SetValue (script, text);
		}
	}

	static Canvas NewCanvas (string name, Camera camera)
	{
		Canvas canvas = new GameObject (name, typeof (RectTransform)).AddComponent<Canvas> ();
		canvas.worldCamera = camera;
		return canvas;
	}

	static void MainMenu ()
	{
		// The main menu gets its own camera and canvas; the game scene makes its canvas on the
		// player's eye camera.
		new GameObject ("EventSystem").AddComponent<EventSystem> ();
		Camera camera = new GameObject ("MainCamera").AddComponent<Camera> ();
		GameObject canvas = NewCanvas ("Canvas", camera).gameObject;

		GameObject menuObject = new GameObject ("Menu");
		StartMenuHandler menu = menuObject.AddComponent<StartMenuHandler> ();
		IS_MainMenu mainMenu = menuObject.AddComponent<IS_MainMenu> ();
		AchievementsHandler handler = menuObject.AddComponent<AchievementsHandler> ();
		mainMenu.achievementsHandler = handler;
		menu.mainMenuForLoading = mainMenu;
		// Achievement IDs are positions in this list, 0 to 2. A new save gets one unlocked flag
		// per entry, so changing the count changes new saves' flag lists.
		foreach (string[] a in new[] { new[] { "First Blood", "Kill a zombie." }, new[] { "Gatherer", "Pick up ten items." }, new[] { "Survivor", "Come back from death." } })
			handler.achievements.Add (new unit { title = a[0], description = a[1] });

		menu.startMenu = UI ("StartMenu", canvas);
		// Spaces are removed from names, so "New game" becomes the object Button_Newgame with text
		// "New game".
		foreach (string b in new[] { "New game", "Load game", "Achievements", "Quit" }) Label ("Button_" + b.Replace (" ", ""), menu.startMenu, b);

		menu.newGameEnterName = UI ("NewGameEnterName", canvas, false);
		Label ("Prompt", menu.newGameEnterName, "Enter your name");
		// The label the "type InputName ..." command fills with the player's name.
		menu.text_newGameEnterName = Label ("InputName", menu.newGameEnterName);

		menu.newGameChooseWorld = UI ("NewGameChooseWorld", canvas, false);
		foreach (string w in worlds) Label ("Button_" + w, menu.newGameChooseWorld, w);

		GameObject load = UI ("LoadGame", canvas, false);
		menu.loadGame = load;
		InGameMenuLoadHandler loadHandler = load.AddComponent<InGameMenuLoadHandler> ();
		loadHandler.mainMenu = mainMenu;
		// The start menu and the load handler both point at the same five load-slot labels.
		Slots ("LoadSlot", load, "text_loadSlot_", menu, loadHandler);

		menu.achievements = UI ("Achievements", canvas, false);
		AchievementsShowHandler show = menu.achievements.AddComponent<AchievementsShowHandler> ();
		menu.achievementsShowHandler = show;
		show.handler = handler;
		show.mainMenu = mainMenu;
		// The achievement slots fill fields with the load-slot prefix, so AchievementsShowHandler
		// must declare text_loadSlot_01 to 05.
		Slots ("AchievementSlot", menu.achievements, "text_loadSlot_", show);

		show.achievementsMenu = UI ("AchievementsMenu", canvas, false);
		AchievementsShowHelper helper = show.achievementsMenu.AddComponent<AchievementsShowHelper> ();
		show.achievementsShowHelper = helper;
		helper.handler = handler;
		helper.startMenu = menu.startMenu;

		GameObject info = UI ("AchievementInfo", show.achievementsMenu);
		AchievementInfoShow infoShow = info.AddComponent<AchievementInfoShow> ();
		infoShow.database = handler;
		infoShow.myCanvas = canvas.GetComponent<Canvas> ();
		infoShow.graphics = UI ("AchievementInfoGraphics", info, false);
		infoShow.graphicsRectTransform = (RectTransform)infoShow.graphics.transform;
		infoShow.text_title = Label ("Title", infoShow.graphics);
		infoShow.text_desc = Label ("Description", infoShow.graphics);
		// Places are named Achievement_01 upward with achievementID i. Each gets a Locked overlay
		// added to locked_GameObjects in the same order, so index i of that list belongs to
		// achievement i.
		for (int i = 0; i < handler.achievements.Count; i++) {
			GameObject place = UI ("Achievement_0" + (i + 1), show.achievementsMenu);
			place.AddComponent<Image> ().sprite = new Sprite ("achievement_0" + (i + 1));
			AchievementPlace achievementPlace = place.AddComponent<AchievementPlace> ();
			achievementPlace.achievementID = i;
			infoShow.achievementsPlaces.Add (achievementPlace);
			GameObject locked = UI ("Locked", place);
			locked.AddComponent<Image> ().sprite = new Sprite ("lock");
			helper.locked_GameObjects.Add (locked);
		}
	}

	static void Game (string world)
	{
		new GameObject ("EventSystem").AddComponent<EventSystem> ();
		// The ground is named after the world; its centre at y -0.5 with height 1 puts its top at
		// y 0.
		GameObject ground = Obj (world, null, 0f, -0.5f, 0f);
		Box (ground, 200f, 1f, 200f);
		Box (Obj ("Rock", null, 0f, 1f, 40f), 4f, 4f, 2f);
		// Same point as the player's start, so a respawn returns the player to where the game
		// began.
		GameObject spawnPoint = Obj ("SpawnPoint", null, 0f, 1f, 0f);

		// The player, its eyes and hands.
		GameObject player = Obj ("PlayerController", null, 0f, 1f, 0f);
		// The Player tag and the trigger box below let DS_Player react when an object tagged AI
		// enters it.
		player.tag = "Player";
		player.AddComponent<FirstPersonController> ();
		DS_Player playerHealth = player.AddComponent<DS_Player> ();
		Box (player, 1f, 2f, 1f, true);
		GameObject dropPosition = Obj ("ItemDropPosition", player, 0f, 0.6f, 1.5f);
		// The eyes sit 0.6 above the player's centre, at world height 1.6; the hands, picker and
		// gun scripts hang off them.
		GameObject eyes = Obj ("Camera", player, 0f, 0.6f, 0f);
		Camera camera = eyes.AddComponent<Camera> ();
		eyes.AddComponent<AudioSource> ();
		GameObject hands = Obj ("Hands", eyes, 0.3f, -0.3f, 0.5f);
		Animator handsAnimator = hands.AddComponent<Animator> ();
		GameObject handItemPlace = Obj ("HandItemPlace", hands);
		GameObject muzzles = Obj ("MuzzlePositions", hands);
		DS_MuzzlePositions muzzlePositions = muzzles.AddComponent<DS_MuzzlePositions> ();
		// Index 0 is the pistol muzzle and index 1 the rifle's, in the same order as the weapons
		// added to the ranged weapons database.
		muzzlePositions.muzzlePositions.Add (Obj ("Muzzle_Pistol", muzzles, 0f, 0.1f, 0.3f));
		muzzlePositions.muzzlePositions.Add (Obj ("Muzzle_Rifle", muzzles, 0f, 0.1f, 0.8f));

		// Game-wide scripts.
		GameObject manager = Obj ("GameManager");
		// Because gameStatistics is set here, this IS_MainMenu's Start restores the loaded game's
		// statistics and items; the menu scene's copy leaves it unset and restores nothing.
		GameStatistics statistics = manager.AddComponent<GameStatistics> ();
		IS_SaveLoadSystem saveLoadSystem = manager.AddComponent<IS_SaveLoadSystem> ();
		IS_MainMenu mainMenu = manager.AddComponent<IS_MainMenu> ();
		mainMenu.gameStatistics = statistics;
		mainMenu.saveLoadSystem = saveLoadSystem;
		manager.AddComponent<IS_MouseLockController> ();
		manager.AddComponent<AI_SharedPlayers> ();
		manager.AddComponent<IS_AIsFinder> ();
		manager.AddComponent<IS_BuildablesFinder> ();

		GameObject canvas = NewCanvas ("Canvas", camera).gameObject;

		// Items: one of each type, and their prefabs lying in the world and held in hand.
		IS_ItemsDatabase database = Obj ("ItemsDatabase").AddComponent<IS_ItemsDatabase> ();
		database.emptyTexture = new Sprite ("empty");
		// Columns are title, description, itemType and whichUnique. A row's position is its item
		// ID: Log 0, Stone 1, Pistol 2, Rifle 3, Axe 4, Apple 5. The two guns share itemType 1 and
		// are told apart by whichUnique 0 and 1.
		string[][] items = {
			new[] { "Log", "A piece of wood.", "0", "0" }, new[] { "Stone", "A hard stone.", "0", "1" },
			new[] { "Pistol", "Eight rounds a clip.", "1", "0" }, new[] { "Rifle", "Thirty rounds a clip.", "1", "1" },
			new[] { "Axe", "Chops wood.", "2", "0" }, new[] { "Apple", "Eat it.", "3", "0" } };
		for (int i = 0; i < items.Length; i++) {
			GameObject drop = Obj (items[i][0] + "_Drop");
			// Each drop prefab is tagged ItemDrop, lies on the items layer that the picker's mask
			// selects, and carries its own ID.
			drop.tag = "ItemDrop";
			drop.layer = itemsLayer;
			Box (drop, 0.5f, 0.5f, 0.5f);
			drop.AddComponent<IS_ItemDrop> ().itemID = i;
			database.items.Add (new itemUnit {
				title = items[i][0], description = items[i][1], texture = new Sprite (items[i][0].ToLower ()),
				itemPrefab = StandIn.Prefab (drop), itemHoldPrefab = StandIn.Prefab (Obj (items[i][0] + "_Hold")),
				itemType = int.Parse (items[i][2]), whichUnique = int.Parse (items[i][3]) });
		}
		// An Apple and a Stone are placed two units ahead of the player's start, inside the
		// picker's 6 by 6 box around the eyes.
		UnityEngine.Object.Instantiate (database.items[5].itemPrefab, new Vector3 (0f, 1.6f, 2f), Quaternion.identity);
		UnityEngine.Object.Instantiate (database.items[1].itemPrefab, new Vector3 (2f, 1.6f, 2f), Quaternion.identity);

		IS_StorageTypesHandler storageTypes = Obj ("StorageTypesHandler").AddComponent<IS_StorageTypesHandler> ();
		var allPlaces = new List<IS_ItemPlace> ();
		// Shared wiring for every item place. usedForInventory is copied from storage.isInventory
		// at this moment, so isInventory must be set before places are made. Every place is
		// collected for the tooltip.
		Func<GameObject, IS_ItemsStorage, IS_ItemPlace, IS_ItemPlace> setUp = (go, storage, place) => {
			place.image = go.AddComponent<Image> ();
			place.storage = storage;
			place.storageTypesHandler = storageTypes;
			place.usedForInventory = storage.isInventory;
			allPlaces.Add (place);
			return place;
		};

		// Hotbar (slots 1-9, always shown) and backpack (slots 10-18, in the full inventory): one storage.
		IS_ItemsStorage playerStorage = UI ("PlayerInventory", canvas).AddComponent<IS_ItemsStorage> ();
		playerStorage.database = database;
		playerStorage.isInventory = true;
		// Only the player's storage is saved, so a save holds these 18 slot IDs in slot order; the
		// chest's contents are not part of it.
		saveLoadSystem.storages.Add (playerStorage);
		storageTypes.playerItemsStorage = playerStorage;
		GameObject hotbar = UI ("Hotbar", playerStorage.gameObject);
		GameObject fullInventoryPart = UI ("Backpack", playerStorage.gameObject);
		// One entry per slot, -1 for empty: slots 1 to 4 hold Pistol, Rifle, Apple and Log, and
		// slots 10 and 11 hold Log and Stone.
		int[] startItems = { 2, 3, 5, 0, -1, -1, -1, -1, -1, 0, 1, -1, -1, -1, -1, -1, -1, -1 };
		var highlights = new List<GameObject> ();
		for (int i = 0; i < startItems.Length; i++) {
			// Slots are named Slot_01 to Slot_18; the first nine form the hotbar.
			GameObject go = UI ("Slot_" + (i + 1).ToString ("00"), i < 9 ? hotbar : fullInventoryPart);
			IS_ItemPlace place = setUp (go, playerStorage, go.AddComponent<IS_ItemPlace> ());
			place.itemID = startItems[i];
			playerStorage.itemPlaces.Add (place);
			// Only hotbar slots get a highlight, so highlights[i] belongs to hotbar slot i.
			if (i < 9) highlights.Add (UI ("Highlight", go));
		}
		// The last backpack slot takes food only.
		playerStorage.itemPlaces[17].usingRestrictedItems = true;
		playerStorage.itemPlaces[17].allowedItemsIDs.Add (5);

		// Chest UI, shown while a chest is open.
		IS_ItemsStorage chestStorage = UI ("ChestStorage", canvas, false).AddComponent<IS_ItemsStorage> ();
		chestStorage.database = database;
		// Nine chest slots, the same count as the chest's itemsIDs list.
		for (int i = 0; i < 9; i++) {
			GameObject go = UI ("ChestSlot_0" + (i + 1), chestStorage.gameObject);
			chestStorage.itemPlaces.Add (setUp (go, chestStorage, go.AddComponent<IS_ItemPlace> ()));
		}
		storageTypes.storages.Add (chestStorage);
		storageTypes.playerInventoryItemPlaces = fullInventoryPart;

		// Crafting: two recipes, their needs and product.
		GameObject craftingPart = UI ("Crafting", canvas);
		IS_CraftingController crafting = craftingPart.AddComponent<IS_CraftingController> ();
		IS_ItemsStorage craftingStorage = craftingPart.AddComponent<IS_ItemsStorage> ();
		craftingStorage.database = database;
		craftingStorage.isInventory = true;
		crafting.playerStorage = playerStorage;
		// Log and Stone make an Axe; Log and two Stones make a Rifle. With the start items, the
		// Axe can be picked at once, but the Rifle only when a second Stone is in the storage,
		// because each need uses up one held item.
		crafting.recipes.Add (new recipeUnit { neededItemsIDs = { 0, 1 }, productID = 4 });
		crafting.recipes.Add (new recipeUnit { neededItemsIDs = { 0, 1, 1 }, productID = 3 });
		for (int i = 0; i < crafting.recipes.Count; i++) {
			GameObject go = UI ("Recipe_0" + (i + 1), craftingPart);
			// Each recipe place shows its product's item and knows its recipe index.
			var recipe = (IS_ItemPlace_PossibilityPlace)setUp (go, craftingStorage, go.AddComponent<IS_ItemPlace_PossibilityPlace> ());
			recipe.isOther = true;
			recipe.craftingController = crafting;
			recipe.recipeID = i;
			recipe.itemID = crafting.recipes[i].productID;
		}
		crafting.craftingInfoController = UI ("CraftingInfo", craftingPart).AddComponent<IS_CraftingInfoController> ();
		crafting.craftingInfoController.graphics = UI ("CraftingInfoPanel", crafting.craftingInfoController.gameObject);
		// Three need places cover the longest recipe. GetNewRecipeInfo empties the ones a recipe
		// leaves unused.
		for (int i = 0; i < 3; i++) {
			GameObject go = UI ("Need_0" + (i + 1), crafting.craftingInfoController.graphics);
			var need = (IS_ItemPlace_CraftingNeed)setUp (go, craftingStorage, go.AddComponent<IS_ItemPlace_CraftingNeed> ());
			need.isOther = true;
			crafting.needPlaces.Add (need);
		}
		GameObject productObject = UI ("Product", crafting.craftingInfoController.graphics);
		crafting.productPlace = (IS_ItemPlace_CraftingProduct)setUp (productObject, craftingStorage, productObject.AddComponent<IS_ItemPlace_CraftingProduct> ());
		crafting.productPlace.isOther = true;
		crafting.productPlace.craftingController = crafting;
		// Restricted with no allowed items: only an empty cursor takes the product.
		crafting.productPlace.usingRestrictedItems = true;

		// What the mouse carries, the item tooltip and the other texts.
		GameObject mouseObject = UI ("MouseItem", canvas);
		IS_MouseItem mouseItem = mouseObject.AddComponent<IS_MouseItem> ();
		database.mouseItem = mouseItem;
		mouseItem.database = database;
		mouseItem.rectTransform = (RectTransform)mouseObject.transform;
		mouseItem.myCanvas = canvas.GetComponent<Canvas> ();
		mouseItem.graphics = UI ("MouseItemGraphics", mouseObject);
		mouseItem.graphicsTransform = mouseItem.graphics.transform;
		mouseItem.image = mouseItem.graphics.AddComponent<Image> ();

		IS_TitleShow titleShow = UI ("TitleShow", canvas).AddComponent<IS_TitleShow> ();
		titleShow.database = database;
		titleShow.myCanvas = mouseItem.myCanvas;
		titleShow.itemPlaces = allPlaces;
		titleShow.graphics = UI ("TitleShowGraphics", titleShow.gameObject, false);
		titleShow.graphicsRectTransform = (RectTransform)titleShow.graphics.transform;
		titleShow.text_title = Label ("Title", titleShow.graphics);
		titleShow.text_desc = Label ("Description", titleShow.graphics);

		IS_FullInventory fullInventory = UI ("FullInventory", canvas).AddComponent<IS_FullInventory> ();
		fullInventory.craftingPart = craftingPart;
		fullInventory.fullInventoryPart = fullInventoryPart;
		fullInventory.craftingController = crafting;
		fullInventory.mouseItem = mouseItem;
		storageTypes.fullInventory = fullInventory;

		// Eyes: chest and pick-up raycasts, the gun, the hotbar in hand.
		IS_PlayerRaycasts raycasts = eyes.AddComponent<IS_PlayerRaycasts> ();
		// 1 << 9 = 512, so these raycasts only hit the storage layer, where the chest lies.
		raycasts.layerMask = 1 << storageLayer;
		raycasts.storageTypesHandler = storageTypes;

		// The picker has its own object: its reach is a trigger box, its sound its own source.
		GameObject pickerObject = Obj ("ItemPicker", eyes);
		// The picker's reach is a 6 by 3 by 6 trigger box around the eyes.
		Box (pickerObject, 6f, 3f, 6f, true);
		pickerObject.AddComponent<AudioSource> ();
		IS_ItemPicker picker = pickerObject.AddComponent<IS_ItemPicker> ();
		// 1 << 8 = 256, the items layer that drop prefabs are put on.
		picker.layerMask = 1 << itemsLayer;
		picker.storage = playerStorage;
		picker.pickupSound = new AudioClip ("pickup");
		picker.pickItemText = Label ("PickItemText", canvas);

		DS_BulletsStorage bullets = Obj ("BulletsStorage", player).AddComponent<DS_BulletsStorage> ();
		// Indexed by a weapon's bulletType: pistol type 0 starts with 16 rounds (two 8-round
		// clips), rifle type 1 with 60 (two 30-round clips).
		bullets.bulletsLeft.AddRange (new[] { 16, 60 });
		DS_RangedHandler ranged = eyes.AddComponent<DS_RangedHandler> ();
		ranged.bulletsStorage = bullets;
		ranged.HandsAnimator = handsAnimator;
		// << binds tighter than |, so the mask is 1 | 1024 = 1025: layer 0 and the enemies layer.
		ranged.layerMask = 1 | 1 << enemiesLayer;
		ranged.bulletsLeftText = Label ("BulletsLeftText", canvas);
		ranged.bulletsGraphics.Add (UI ("Crosshair", canvas));
		ranged.bulletMark = StandIn.Prefab (Obj ("BulletMark"));

		IS_Inventory inventory = eyes.AddComponent<IS_Inventory> ();
		fullInventory.playerInventory = inventory;
		inventory.storage = playerStorage;
		inventory.handItemPlace = handItemPlace.transform;
		inventory.highlights = highlights;
		inventory.rangedHandler = ranged;
		inventory.buildingController = eyes.AddComponent<BS_BuildingController> ();
		inventory.meleeHandler = eyes.AddComponent<DS_MeleeHandler> ();
		inventory.consumablesHandler = eyes.AddComponent<DS_ConsumablesHandler> ();
		inventory.consumablesHandler.inventory = inventory;

		// Two ranged weapons, matched to the muzzle positions by index.
		DS_RangedWeaponsDatabase weapons = Obj ("RangedWeaponsDatabase").AddComponent<DS_RangedWeaponsDatabase> ();
		GameObject muzzleFlash = StandIn.Prefab (Obj ("MuzzleFlash")), blood = StandIn.Prefab (Obj ("Blood")), dust = StandIn.Prefab (Obj ("Dust"));
		// Columns are animID, timeBetweenShots, damage, shootDistance, bulletType, clipSize and
		// reloadTime. Against the zombie's 100 health, the pistol's 40 needs three hits (120), and
		// the rifle's 30 needs four (120; three give only 90).
		foreach (float[] w in new[] { new[] { 0f, 0.5f, 40f, 100f, 0f, 8f, 1f }, new[] { 1f, 0.2f, 30f, 150f, 1f, 30f, 2f } }) {
			// animID 0 names the pistol and 1 the rifle, matching the muzzle order.
			DS_RangedWeapon weapon = Obj (w[0] == 0 ? "Pistol" : "Rifle", weapons.gameObject).AddComponent<DS_RangedWeapon> ();
			weapon.animID = (int)w[0];
			weapon.timeBetweenShots = w[1];
			weapon.damage = w[2];
			weapon.shootDistance = w[3];
			weapon.bulletType = (int)w[4];
			weapon.bulletsConsume = 1;
			weapon.clipSize = (int)w[5];
			weapon.reloadTime = w[6];
			// The sound is named from the object, as in pistol_shot.
			weapon.shootSound = new AudioClip (weapon.gameObject.name.ToLower () + "_shot");
			weapon.emptyShootSound = new AudioClip ("empty_click");
			weapons.rangedWeapons.Add (new weaponUnit { weapon = weapon, muzzleEffect = muzzleFlash, hitEffect = blood, missEffect = dust });
		}

		// A chest in the world, to the player's left.
		GameObject chest = Obj ("Chest", null, -3f, 1.6f, 0f);
		chest.layer = storageLayer;
		Box (chest, 1f, 1f, 1f);
		IS_ItemsStoragePhysical chestContents = chest.AddComponent<IS_ItemsStoragePhysical> ();
		chestContents.storageType = 1;
		// Log, Log and Stone, then six empty slots: nine entries for the chest UI's nine slots.
		chestContents.itemsIDs.AddRange (new[] { 0, 0, 1, -1, -1, -1, -1, -1, -1 });

		// A zombie ahead, its ragdoll and what it drops.
		GameObject zombie = Obj ("Zombie", null, 0f, 1f, 15f);
		// The AI tag lets DS_Player's trigger take this zombie's damage of 50, so two touches
		// bring 100 health to 0 and call PlayerDeath.
		zombie.tag = "AI";
		zombie.layer = enemiesLayer;
		Box (zombie, 1f, 2f, 1f);
		// Head sits under Hips, pitched 20 degrees; the ragdoll repeats the same Hips and Head
		// names.
		Obj ("Head", Obj ("Hips", zombie), 0f, 0.7f, 0f).transform.localRotation = Quaternion.Euler (20f, 0f, 0f);
		AI_Character character = zombie.AddComponent<AI_Character> ();
		character.health = 100f;
		character.damage = 50f;
		// With weights 1 and 3, the Apple has a quarter of the total drop weight and the Log three
		// quarters.
		character.dropChance = 100f;
		character.dropsOnDeath.Add (new UnitDrop { weight = 1f, drop = database.items[5].itemPrefab });
		character.dropsOnDeath.Add (new UnitDrop { weight = 3f, drop = database.items[0].itemPrefab });
		GameObject ragdoll = Obj ("Zombie_Ragdoll");
		Obj ("Head", Obj ("Hips", ragdoll));
		character.ragdoll = StandIn.Prefab (ragdoll);
		DS_DamageReceiver receiver = zombie.AddComponent<DS_DamageReceiver> ();
		receiver.character = character;
		zombie.AddComponent<Animator> ();
		zombie.AddComponent<AI_MovementController> ();
		AI_Movement_Simple movement = zombie.AddComponent<AI_Movement_Simple> ();
		movement.walkingSpeed = 0.5f;
		movement.runningSpeed = 1f;
		zombie.AddComponent<AI_Vision_Simple> ().ai_controller = zombie.transform;
		zombie.AddComponent<AudioSource> ();
		AI_SoundHandler sounds = zombie.AddComponent<AI_SoundHandler> ();
		sounds.minTime = 2f;
		sounds.maxTime = 4f;
		// Weights 2 and 1 give groan_01 two thirds of the total weight.
		sounds.possibleSounds.Add (new PossibleSound { weight = 2f, sound = new AudioClip ("groan_01") });
		sounds.possibleSounds.Add (new PossibleSound { weight = 1f, sound = new AudioClip ("groan_02") });

		GameObject wall = Obj ("WoodWall", null, 5f, 1f, 5f);
		// Tagged Buildable and given the buildable component.
		wall.tag = "Buildable";
		wall.AddComponent<BS_Buildable> ();

		Obj ("CompassArrow", null, 0f, 3f, 0f).AddComponent<CompassArrowHandler> ();

		// Pause menu with its load and save panels.
		InGameMenuHandler pause = UI ("InGameMenu", canvas).AddComponent<InGameMenuHandler> ();
		pause.mainMenuSceneName = "MainMenu";
		pause.inGameMenu_Main = UI ("InGameMenu_Main", pause.gameObject);
		foreach (string b in new[] { "Save", "Load", "Main menu", "Exit" }) Label ("Button_" + b.Replace (" ", ""), pause.inGameMenu_Main, b);
		pause.inGameMenu_Load = UI ("InGameMenu_Load", pause.gameObject).AddComponent<InGameMenuLoadHandler> ();
		pause.inGameMenu_Load.mainMenu = mainMenu;
		// The pause menu's load and save panels each fill their own five slot fields.
		Slots ("LoadSlot", pause.inGameMenu_Load.gameObject, "text_loadSlot_", pause.inGameMenu_Load);
		pause.inGameMenu_Save = UI ("InGameMenu_Save", pause.gameObject).AddComponent<InGameMenuSaveHandler> ();
		pause.inGameMenu_Save.mainMenu = mainMenu;
		Slots ("SaveSlot", pause.inGameMenu_Save.gameObject, "text_saveSlot_", pause.inGameMenu_Save);

		// Death menu and the spawner it uses.
		GameObject deathCanvas = NewCanvas ("Canvas_PlayerDeath", camera).gameObject;
		PlayerDeathMenu death = deathCanvas.AddComponent<PlayerDeathMenu> ();
		death.mainMenuSceneName = "MainMenu";
		death.graphics = UI ("PlayerDeathGraphics", deathCanvas, false);
		foreach (string b in new[] { "You died", "Respawn", "Main menu", "Quit" }) Label ("Button_" + b.Replace (" ", ""), death.graphics, b);
		death.playerSpawner = deathCanvas.AddComponent<PlayerSpawner> ();
		death.playerSpawner.player = playerHealth;
		// The spawner holds the player's health script and the spawn point set at the player's
		// start position.
		death.playerSpawner.spawnPoint = spawnPoint.transform;
		death.playerSpawner.delay = 0.1f;
	}
}
