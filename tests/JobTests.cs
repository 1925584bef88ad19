/*
 * One fact per job, each starting from NewGame or from a save written directly through IS_SaveLoad
 * and then driven by command lines. The asserts read scene objects, GameStatistics and saved
 * slots. The item IDs they trace are 2 for the pistol, 1 for the rifle, 5 for the apple and 0 for
 * the log. After NewGame an apple drop lies ahead, the chest is 90 degrees to the left and the
 * zombie approaches from +z.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One short test for each job of the design (section 5).</summary>
public class JobTests : GameTest
{
	/// <summary>
	/// Starting a game writes slot 0 at once, so Load(0) can read it back.
	/// </summary>
	[Fact]
	public void NewGameSavesSlot0AndLoadsTheWorldWithTheName ()
	{
		NewGame ();
		Assert.NotNull (Obj ("Forest_NewGame"));
		Assert.Equal ("Bob", Stats.playerName);
		SavedGame saved = IS_SaveLoad.Load (0);
		Assert.Equal ("Bob", saved.gameStatistics.playerName);
		Assert.Equal ("Forest_NewGame", saved.worldName);
	}

	[Fact]
	public void LoadPanelLabelsSlotsAndLoadsASavedOne ()
	{
		// The nested initializer sets playerName on the gameStatistics object that SavedGame
		// already holds, and the 18 IDs fill Slot_01 to Slot_18.
		IS_SaveLoad.Save (2, new SavedGame { worldName = "AlwaysWinterLand_NewGame", gameStatistics = { playerName = "Ann" },
			itemsIDs = Enumerable.Repeat (1, 18).ToList () });
		Run ("send Menu Click_LoadGame");
		// An unsaved slot shows the placeholder label.
		Assert.Equal ("not saved yet", TextOf ("LoadSlot_01"));
		Assert.Equal ("Ann", TextOf ("LoadSlot_02"));
		Run ("send LoadGame Load_02", "frames 3");
		Assert.NotNull (Obj ("AlwaysWinterLand_NewGame"));
		Assert.Equal ("Ann", Stats.playerName);
		Assert.Equal (1, ItemIn ("Slot_01"));
		Assert.Equal (1, ItemIn ("Slot_18"));
	}

	[Fact]
	public void AchievementsShowASlotsLocksTooltipAndBack ()
	{
		// The collection initializer adds three flags to the existing unlocked list.
		IS_SaveLoad.Save (3, new SavedGame { gameStatistics = { playerName = "Ann" }, achievements = { unlocked = { true, false, true } } });
		Run ("send Menu Click_Achievements");
		Assert.Equal ("not saved yet", TextOf ("AchievementSlot_01"));
		Assert.Equal ("Ann", TextOf ("AchievementSlot_03"));
		// Slot 1 is unsaved, so clicking it leaves the panel open; slot 3 is saved and opens its
		// achievements menu.
		Get<AchievementsShowHandler> ("Achievements").Click_slot_01 ();
		Assert.True (Obj ("Achievements").activeSelf);
		Run ("send Achievements Click_slot_03");
		Assert.False (Obj ("Achievements").activeSelf);
		// Each lock overlay is active exactly where the flag is false, the inverse of true, false,
		// true.
		Assert.Equal (new[] { false, true, false }, Get<AchievementsShowHelper> ("AchievementsMenu").locked_GameObjects.Select (g => g.activeSelf));
		Run ("send Achievement_02 MousePointerEnter", "frames 1");
		Assert.True (Obj ("AchievementInfoGraphics").activeSelf);
		Assert.Equal ("Gatherer", TextOf ("Title"));
		Run ("send AchievementsMenu Click_Back");
		Assert.True (Obj ("StartMenu").activeSelf);
		Assert.False (Obj ("AchievementsMenu").activeSelf);
	}

	[Fact]
	public void PauseMenuSavesLoadsAndExits ()
	{
		NewGame ();
		// Fire1 first picks up the apple ahead, so the saved game holds 5 in Slot_05, which the
		// load later restores.
		Run ("press Fire1", "frames 1", "press Open_Close_InGameMenu", "frames 1");
		Assert.True (Obj ("InGameMenu_Main").activeSelf);
		Assert.True (Cursor.visible);
		Assert.Equal (CursorLockMode.None, Cursor.lockState);
		Run ("send InGameMenu Click_Save", "send InGameMenu_Save Save_01");
		Assert.Equal ("Bob", TextOf ("SaveSlot_01"));
		Assert.Equal ("not saved yet", TextOf ("SaveSlot_02"));
		Run ("send InGameMenu Click_Back");
		Assert.False (Obj ("InGameMenu_Save").activeSelf);
		Run ("send InGameMenu Click_Load");
		Assert.Equal ("Bob", TextOf ("LoadSlot_01"));
		// Loading rebuilds the scene, so the GameManager found afterwards is a different object.
		GameObject before = Obj ("GameManager");
		Run ("send InGameMenu_Load Load_01", "frames 3");
		Assert.NotSame (before, Obj ("GameManager"));
		Assert.Equal (5, ItemIn ("Slot_05"));
		Assert.Equal (CursorLockMode.Locked, Cursor.lockState);
		Run ("press Open_Close_InGameMenu", "frames 1", "send InGameMenu Click_Exit");
		// Exit sets the quit flag instead of closing the process.
		Assert.True (StandIn.quit);
	}

	[Fact]
	public void HotbarScrollSelectsClampsAndPutsTheItemInHand ()
	{
		NewGame ();
		IS_Inventory inventory = Get<IS_Inventory> ("Camera");
		// Scrolling -1 moves the selection from 0 to 1; Slot_02 holds the rifle, ID 1, so the
		// ranged handler takes it, and each slot's first child is its highlight.
		Run ("axis Mouse ScrollWheel -1", "frames 1");
		Assert.Equal (1, inventory.currentSelected);
		Assert.True (inventory.rangedHandler.inUsing);
		Assert.Equal (1, inventory.rangedHandler.currentWeaponID);
		Assert.True (Obj ("Slot_02").transform.GetChild (0).gameObject.activeSelf);
		Assert.False (Obj ("Slot_01").transform.GetChild (0).gameObject.activeSelf);
		Assert.Equal ("Rifle_Hold(Clone)", inventory.currentHandItem.name);
		Assert.Equal ("HandItemPlace", inventory.currentHandItem.transform.parent.name);
		// Two scrolls up from 1 reach 0 and then stay there rather than wrapping.
		Run ("axis Mouse ScrollWheel 1", "frames 1", "axis Mouse ScrollWheel 1", "frames 1");
		Assert.Equal (0, inventory.currentSelected);
	}

	[Fact]
	public void FullInventoryOpensSwapsDropsShowsTooltipAndCloses ()
	{
		NewGame ();
		OpenInventory ();
		Assert.True (Obj ("Backpack").activeSelf);
		Assert.True (Obj ("Crafting").activeSelf);
		Run ("send Slot_01 MousePointerEnter", "frames 1");
		Assert.True (Obj ("TitleShowGraphics").activeSelf);
		Assert.Equal ("Pistol", TextOf ("Title"));
		// Clicking a filled slot with nothing carried moves the pistol, ID 2, onto the cursor.
		Click ("Slot_01");
		Assert.Equal (-1, ItemIn ("Slot_01"));
		Assert.Equal (2, MouseItem);
		// Fire2 drops the slot's rifle into the world and counts it.
		Click ("Slot_02", "Fire2");
		Assert.Equal (-1, ItemIn ("Slot_02"));
		Assert.NotNull (Obj ("Rifle_Drop(Clone)"));
		Assert.Equal (1, Stats.itemsDropped);
		// Closing the inventory puts the carried pistol back into its slot and empties the cursor.
		Run ("press OpenInventory", "frames 1");
		Assert.False (Obj ("Backpack").activeSelf);
		Assert.Equal (2, ItemIn ("Slot_01"));
		Assert.Equal (-1, MouseItem);
	}

	[Fact]
	public void DropInSightIsNamedAndPickedUp ()
	{
		NewGame ();
		// The label names the drop currently in sight.
		Assert.Equal ("Click F to pickup Apple", TextOf ("PickItemText"));
		Run ("press Fire1", "frames 1");
		Assert.Equal (5, ItemIn ("Slot_05"));
		Assert.Null (GameObject.Find ("Apple_Drop(Clone)"));
		Assert.Equal (1, Stats.itemsPicked);
	}

	[Fact]
	public void ChestOpensMovesItemsBothWaysAndClosesWithItsContents ()
	{
		NewGame ();
		Turn (-90);
		Run ("press OpenChest", "frames 1");
		Assert.True (Obj ("ChestStorage").activeSelf);
		Assert.Equal (1, ItemIn ("ChestSlot_03"));
		// While FastItemReposition is held, a click sends an item straight to the other storage's
		// first empty place: the rifle in chest slot 3 goes to Slot_05, and the pistol from
		// Slot_01 goes to chest index 2, which was just emptied.
		Run ("hold FastItemReposition");
		Click ("ChestSlot_03");
		Click ("Slot_01");
		Run ("release FastItemReposition", "press OpenChest", "frames 1");
		Assert.False (Obj ("ChestStorage").activeSelf);
		Assert.Equal (1, ItemIn ("Slot_05"));
		Assert.Equal (-1, ItemIn ("Slot_01"));
		// The chest's list is read only after closing, showing that the moves were written back.
		Assert.Equal (new[] { 0, 0, 2, -1, -1, -1, -1, -1, -1 }, Get<IS_ItemsStoragePhysical> ("Chest").itemsIDs);
	}

	[Fact]
	public void CraftingShowsARecipeAndPickingTheProductUsesTheNeeds ()
	{
		NewGame ();
		OpenInventory ();
		// Recipe 1 needs items 0 and 1 and makes item 4; the inventory holds both needs, so the
		// product can be picked.
		Click ("Recipe_01");
		Assert.Equal (new[] { 0, 1, -1 }, new[] { ItemIn ("Need_01"), ItemIn ("Need_02"), ItemIn ("Need_03") });
		Assert.Equal (4, ItemIn ("Product"));
		Assert.True (Get<IS_ItemPlace_CraftingProduct> ("Product").canPick);
		// One item is taken per need: Slot_04 gives a 0 and Slot_11 gives the 1, while Slot_10
		// keeps its 0. Without a 1 left, the product can no longer be picked.
		Click ("Product");
		Assert.Equal (4, MouseItem);
		Assert.Equal (-1, ItemIn ("Slot_04"));
		Assert.Equal (-1, ItemIn ("Slot_11"));
		Assert.Equal (0, ItemIn ("Slot_10"));
		Assert.False (Get<IS_ItemPlace_CraftingProduct> ("Product").canPick);
	}

	[Fact]
	public void PistolClicksEmptyReloadsHitsAndMarksAMiss ()
	{
		NewGame ();
		AudioSource audio = Get<AudioSource> ("Camera");
		// The pistol's clip starts empty, so the first shot only clicks.
		Run ("press Shoot", "frames 1");
		Assert.Equal ("empty_click", audio.clip.name);
		// The reload needs 14 frames; the label reads clip/stock, so 8 rounds remain in stock.
		Run ("press Reload", "frames 14");
		Assert.Equal ("8/8", TextOf ("BulletsLeftText"));
		Run ("press Shoot", "frames 2");
		Assert.Equal ("pistol_shot", audio.clip.name);
		Assert.Equal ("7/8", TextOf ("BulletsLeftText"));
		// The zombie is straight ahead, so this shot hits it.
		Assert.True (Get<AI_Character> ("Zombie").health < 100f);
		Assert.NotNull (Obj ("Blood(Clone)"));
		// A 2.5 degree turn takes the aim off the zombie, so the next shot hits scenery and leaves
		// a mark and dust; five frames pass before it fires.
		Turn (2.5f);
		Run ("frames 5", "press Shoot", "frames 1");
		Assert.NotNull (Obj ("BulletMark(Clone)"));
		Assert.NotNull (Obj ("Dust(Clone)"));
		Assert.Equal (2, Stats.shotsShooted);
		// The pistol's reload is dropped by a switch to the rifle, whose clip stays empty.
		Run ("press Reload", "frames 1", "axis Mouse ScrollWheel -1", "frames 14");
		// Index 1 is the rifle's clip, which the abandoned pistol reload never filled.
		Assert.Equal (0, Get<DS_RangedHandler> ("Camera").loadedClips[1]);
	}

	[Fact]
	public void ZombieChasesGroansAndDiesIntoAPosedRagdollWithADrop ()
	{
		// The fixed roll is set before NewGame so the zombie's groan and drop both read 0.5,
		// giving groan_01 (1.5 against weights 2 and 1) and a log (2 against weights 1 and 3).
		StandIn.random = new FixedRandom (0.5);
		NewGame ();
		// After 40 frames the zombie has moved toward the player at the origin and faces 180
		// degrees, down -z.
		Run ("frames 40");
		Assert.True (Zombie.position.z < 12f);
		Assert.Equal (180f, Zombie.eulerAngles.y, 1);
		Assert.Equal ("groan_01", Get<AudioSource> ("Zombie").clip.name);
		// Holding Shoot for 15 frames keeps firing until the zombie dies and is replaced.
		Run ("press Reload", "frames 11", "hold Shoot", "frames 15", "release Shoot");
		Assert.Null (Zombie);
		// The ragdoll's head is its first grandchild and keeps the pose with a local x rotation of
		// 20.
		Transform head = Obj ("Zombie_Ragdoll(Clone)").transform.GetChild (0).GetChild (0);
		Assert.Equal (20f, head.localRotation.eulerAngles.x, 1);
		Assert.Equal (1, Stats.zombiesKilled);
		Assert.NotNull (Obj ("Log_Drop(Clone)"));
	}

	[Fact]
	public void ZombieHitsKillThePlayerWhoRespawnsOrGoesToTheMainMenu ()
	{
		NewGame ();
		DS_Player player = Get<DS_Player> ("PlayerController");
		// Within 145 frames the zombie reaches the player and health has fallen to 50.
		Run ("frames 145");
		Assert.Equal (50f, player.health);
		// Four frames of backward input, then 30 more frames, bring health to zero or below.
		for (int i = 0; i < 4; i++) Run ("axis Vertical -1", "frames 1");
		Run ("frames 30");
		Assert.True (player.health <= 0f);
		Assert.True (Obj ("PlayerDeathGraphics").activeSelf);
		Assert.Equal (0f, Time.timeScale);
		Run ("send Canvas_PlayerDeath Click_Respawn");
		Assert.Equal (100f, player.health);
		// A respawn restores full health, returns the player to z 0 and restarts time.
		Assert.Equal (0f, player.transform.position.z);
		Assert.Equal (1f, Time.timeScale);
		Assert.False (Obj ("PlayerDeathGraphics").activeSelf);
		Run ("send Canvas_PlayerDeath Click_MainMenu", "frames 1");
		Assert.NotNull (Obj ("Menu"));
	}

	[Fact]
	public void CompassTurnsAppleIsEatenAndFindersListTaggedObjects ()
	{
		NewGame ();
		Turn (90);
		Assert.Equal (90f, Obj ("CompassArrow").transform.eulerAngles.y, 1);
		// Two scrolls select Slot_03, which holds the apple, so the consumables handler takes
		// over.
		Run ("axis Mouse ScrollWheel -1", "frames 1", "axis Mouse ScrollWheel -1", "frames 1");
		Assert.True (Get<DS_ConsumablesHandler> ("Camera").inUsing);
		// Shoot eats the apple and empties its slot.
		Run ("press Shoot", "frames 1");
		Assert.Equal (-1, ItemIn ("Slot_03"));
		// FindAll fills both finders; the scene holds exactly one AI character and one buildable.
		Run ("send GameManager FindAll");
		Assert.Same (Get<AI_Character> ("Zombie"), Get<IS_AIsFinder> ("GameManager").characters.Single ());
		Assert.Equal ("WoodWall", Get<IS_BuildablesFinder> ("GameManager").buildables.Single ().name);
	}
}
