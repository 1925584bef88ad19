/*
 * Theories and facts that pin down the numbers and refusals the jobs depend on: reload arithmetic,
 * damage falloff, weighted rolls, slot and storage refusals, crafting checks, menu guards and
 * pause. Most tests call NewGame and then overwrite fields directly to set up the case before
 * driving it with command lines.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on: arithmetic, weighted picks, refusals and the pause.</summary>
public class RuleTests : GameTest
{
	// Pistol, clip 8: enough stock fills the clip and pays only the gap; short stock loads what is left.
	[Theory]
	[InlineData (3, 16, 8, 11)]
	[InlineData (5, 2, 7, 0)]
	public void ReloadTopsUpTheClipFromStock (int loaded, int stock, int clipAfter, int stockAfter)
	{
		// For (3, 16) the gap is 5, giving a clip of 8 and 11 in stock; for (5, 2) both rounds
		// load, giving 7 and 0.
		NewGame ();
		DS_RangedHandler ranged = Get<DS_RangedHandler> ("Camera");
		// Index 0 is the pistol. The fields are set after NewGame so they override the starting
		// values.
		ranged.loadedClips[0] = loaded;
		Get<DS_BulletsStorage> ("BulletsStorage").bulletsLeft[0] = stock;
		Run ("press Reload", "frames 14");
		Assert.Equal (clipAfter, ranged.loadedClips[0]);
		Assert.Equal (stockAfter, Get<DS_BulletsStorage> ("BulletsStorage").bulletsLeft[0]);
		Assert.Equal (clipAfter + "/" + stockAfter, TextOf ("BulletsLeftText"));
	}

	[Fact]
	public void HitDamageFallsToHalfAtTheWeaponsRange ()
	{
		NewGame ();
		// The rifle is selected and reloaded first; its reload takes 23 frames.
		Run ("axis Mouse ScrollWheel -1", "frames 1", "press Reload", "frames 23");
		float distance = Zombie.position.z - 0.5f; // from the eyes at z 0 to the zombie's front face
		// Damage is 30 × (1 − 0.5 × distance / 150). At a distance of 10 that gives 30 − 1 = 29,
		// leaving health at 71.
		Run ("press Shoot", "frames 1");
		// Rifle: damage 30, range 150.
		Assert.Equal (100f - (30f - distance / 150f * 0.5f * 30f), Get<AI_Character> ("Zombie").health, 2);
	}

	// Weights Apple 1, Log 3: a roll of 0.2*4 falls in the first share, 0.5*4 in the second.
	[Theory]
	[InlineData (0.2, 5)]
	[InlineData (0.5, 0)]
	public void ZombieDropIsPickedByWeight (double roll, int itemID)
	{
		NewGame ();
		// The roll is replaced after NewGame, so only the drop reads it: 0.8 falls below the Apple
		// weight 1 and gives ID 5, while 2 falls in Log's share and gives ID 0.
		StandIn.random = new FixedRandom (roll);
		Vector3 at = Zombie.position;
		// Zero health makes the zombie die on the next frame; its drop is then found within 0.01
		// of the spot where it stood.
		Get<AI_Character> ("Zombie").health = 0f;
		Run ("frames 1");
		IS_ItemDrop drop = StandIn.objects.Select (g => g.GetComponent<IS_ItemDrop> ()).Single (d => d != null && Vector3.Distance (d.transform.position, at) < 0.01f);
		Assert.Equal (itemID, drop.itemID);
	}

	// Weights groan_01 2, groan_02 1: rolls 0, 0.5*3 and 0.9*3.
	[Theory]
	[InlineData (0.0, "groan_01")]
	[InlineData (0.5, "groan_01")]
	[InlineData (0.9, "groan_02")]
	public void ZombieSoundIsPickedByWeight (double roll, string sound)
	{
		// The groan is rolled during the first 40 frames, so the roll is set before NewGame: 0 and
		// 1.5 fall below 2 and give groan_01, while 2.7 gives groan_02.
		StandIn.random = new FixedRandom (roll);
		NewGame ();
		Run ("frames 40");
		Assert.Equal (sound, Get<AudioSource> ("Zombie").clip.name);
	}

	// Slot_18 takes apples only.
	[Theory]
	[InlineData ("Slot_01", -1)]
	[InlineData ("Slot_03", 5)]
	public void RestrictedSlotTakesOnlyAllowedItems (string from, int inSlot18)
	{
		NewGame ();
		OpenInventory ();
		// The pistol from Slot_01 is refused and stays on the cursor, while the apple from Slot_03
		// is accepted and the cursor empties.
		int carried = ItemIn (from);
		Click (from);
		Click ("Slot_18");
		Assert.Equal (inSlot18, ItemIn ("Slot_18"));
		Assert.Equal (inSlot18 == -1 ? carried : -1, MouseItem);
	}

	[Fact]
	public void FullStorageLeavesTheDropInTheWorld ()
	{
		NewGame ();
		// Every empty inventory place gets item 1, leaving no room for the apple.
		foreach (IS_ItemPlace place in Get<IS_ItemsStorage> ("PlayerInventory").itemPlaces.Where (p => p.itemID == -1)) place.itemID = 1;
		Run ("press Fire1", "frames 2");
		Assert.NotNull (Obj ("Apple_Drop(Clone)"));
		Assert.Equal (0, Stats.itemsPicked);
		Assert.Equal ("Click F to pickup Apple", TextOf ("PickItemText"));
	}

	[Fact]
	public void FullChestRefusesAFastMove ()
	{
		NewGame ();
		var chest = Get<IS_ItemsStoragePhysical> ("Chest");
		// With every chest place filled, the fast move of the pistol is refused and Slot_01 keeps
		// it.
		for (int i = 0; i < chest.itemsIDs.Count; i++) chest.itemsIDs[i] = 1;
		Turn (-90);
		Run ("press OpenChest", "frames 1", "hold FastItemReposition");
		Click ("Slot_01");
		Assert.Equal (2, ItemIn ("Slot_01"));
		Assert.DoesNotContain (2, chest.itemsIDs);
	}

	[Fact]
	public void ProductIsRefusedWithoutItsNeedsOrWithAnItemCarried ()
	{
		NewGame ();
		OpenInventory ();
		// Recipe 2's product, 3, is shown, but its needs are not held, so clicking it does
		// nothing.
		Click ("Recipe_02");
		Assert.False (Get<IS_ItemPlace_CraftingProduct> ("Product").canPick);
		Click ("Product");
		Assert.Equal (-1, MouseItem);
		Assert.Equal (3, ItemIn ("Product"));

		// The pistol carried: nothing is crafted and it stays on the cursor.
		Click ("Slot_01");
		// A recipe can be chosen while the pistol is carried, but the product pick is refused.
		Click ("Recipe_01");
		Click ("Product");
		Assert.Equal (2, MouseItem);
		Assert.Equal (4, ItemIn ("Product"));
		// This click returns the pistol to its slot.
		Click ("Slot_01");

		// The stone dropped since the recipe was chosen (stepping aside, so Fire1 leaves the drop).
		Click ("Slot_11", "Fire2");
		Run ("axis Horizontal 2", "frames 1");
		// The needs are checked again at pick time, so with the 1 gone nothing is crafted and both
		// 0s stay in place.
		Click ("Product");
		Assert.Equal (-1, MouseItem);
		Assert.Equal (new[] { 0, 0, -1 }, new[] { ItemIn ("Slot_04"), ItemIn ("Slot_10"), ItemIn ("Slot_11") });
	}

	[Fact]
	public void ErasedNameStaysOnTheEntryPanel ()
	{
		// Typing with no text erases the name, so the panel refuses to move on to the world
		// choice.
		Run ("send Menu Click_NewGame", "type InputName Bob", "frames 1", "type InputName", "frames 1", "send Menu Click_EnteredName");
		Assert.True (Obj ("NewGameEnterName").activeSelf);
		Assert.False (Obj ("NewGameChooseWorld").activeSelf);
	}

	[Fact]
	public void UnsavedLoadSlotDoesNothing ()
	{
		// Slot 4 was never saved, so no scene is requested and no current game is set.
		Run ("send Menu Click_LoadGame", "send LoadGame Load_04", "frames 3");
		Assert.True (Obj ("LoadGame").activeSelf);
		Assert.Null (StandIn.sceneToLoad);
		Assert.Null (IS_SaveLoad.currentGame);
	}

	[Fact]
	public void PauseStopsTimeInvokesAndTheZombie ()
	{
		NewGame ();
		DS_RangedHandler ranged = Get<DS_RangedHandler> ("Camera");
		// The reload starts one frame before the pause. While the menu is open, time is stopped,
		// so neither the reload nor the zombie progresses until the menu closes and 11 frames run.
		Run ("press Reload", "frames 1", "press Open_Close_InGameMenu", "frames 1");
		float z = Zombie.position.z;
		Run ("frames 20");
		Assert.Equal (0f, Time.timeScale);
		Assert.Equal (z, Zombie.position.z);
		Assert.Equal (0, ranged.loadedClips[0]);
		Run ("press Open_Close_InGameMenu", "frames 11");
		Assert.Equal (1f, Time.timeScale);
		Assert.True (Zombie.position.z < z);
		Assert.Equal (8, ranged.loadedClips[0]);
	}
}
