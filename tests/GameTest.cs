/*
 * Base class for the game's xUnit tests: each test's constructor clears the shared statics (save
 * slots, pause, input, random source, time) and then starts the Host in a fresh temporary save
 * folder, which Dispose deletes. Tests drive the game only through Host command lines such as
 * send, press, hold, release, axis, type and frames. They read state back by looking up scene
 * objects by name. Parallel runs are switched off for the assembly because all of this state is
 * static and every test resets it.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A random source whose every roll is the same fraction.</summary>
public class FixedRandom : System.Random
{
	/// <summary>
	/// Both Sample and NextDouble return this fraction, so the Next overloads that scale Sample see
	/// it too; for example, 0.5 makes Next(4) give 2.
	/// </summary>
	readonly double value;
	public FixedRandom (double value) { this.value = value; }
	protected override double Sample () { return value; }
	public override double NextDouble () { return value; }
}

/// <summary>Starts the host in MainMenu with a fresh save folder and the game's statics reset.</summary>
public abstract class GameTest : IDisposable
{
	/// <summary>
	/// A new folder name per test instance keeps one test's saves from being loaded by another.
	/// </summary>
	readonly string saves = Path.Combine (Path.GetTempPath (), "game-tests-" + Guid.NewGuid ().ToString ("N"));

	protected GameTest ()
	{
		// All six slots are cleared so a game loaded or saved by an earlier test cannot leak into
		// this one.
		IS_SaveLoad.currentGame = IS_SaveLoad.savedGame_01 = IS_SaveLoad.savedGame_02 = IS_SaveLoad.savedGame_03
			= IS_SaveLoad.savedGame_04 = IS_SaveLoad.savedGame_05 = null;
		InGameMenuHandler.inPause = false;
		IS_MouseLockController.isInGame = true;
		StandIn.held.Clear ();
		StandIn.pressed.Clear ();
		StandIn.axes.Clear ();
		// The seed 1 makes rolls repeatable; tests that need a particular roll replace this
		// source, before or after NewGame depending on when the roll is taken.
		StandIn.random = new System.Random (1);
		StandIn.time = 0f;
		// The Host starts last, so the main menu sees the statics already reset.
		Host.Start (saves);
	}

	/// <summary>
	/// The recursive delete also removes the save files the test wrote.
	/// </summary>
	public void Dispose () { Directory.Delete (saves, true); }

	/// <summary>
	/// Lines run in order, and only "frames n" lets the game advance.
	/// </summary>
	protected static void Run (params string[] lines) { foreach (string line in lines) Host.Execute (line); }

	/// <summary>The scene's object of that name, active or not.</summary>
	protected static GameObject Obj (string name) { return StandIn.objects.FirstOrDefault (g => g.name == name); }
	/// <summary>
	/// Obj gives null for an unknown name, so this throws instead of returning a default.
	/// </summary>
	protected static T Get<T> (string name) { return Obj (name).GetComponent<T> (); }
	protected static string TextOf (string name) { return Get<Text> (name).text; }
	/// <summary>
	/// The tests treat -1 as an empty slot.
	/// </summary>
	protected static int ItemIn (string slot) { return Get<IS_ItemPlace> (slot).itemID; }
	protected static int MouseItem { get { return Get<IS_MouseItem> ("MouseItem").itemID; } }
	protected static GameStatistics Stats { get { return Get<GameStatistics> ("GameManager"); } }
	/// <summary>
	/// The null-conditional makes this null once the zombie object is destroyed, which the kill
	/// test relies on.
	/// </summary>
	protected static Transform Zombie { get { return Obj ("Zombie")?.transform; } }

	/// <summary>
	/// The press is made while the pointer is over the slot and one frame runs so the slot handles
	/// it; the exit then keeps the hover from carrying over to the next click.
	/// </summary>
	protected static void Click (string slot, string button = "Fire1")
	{
		Run ("send " + slot + " MousePointerEnter", "press " + button, "frames 1", "send " + slot + " MousePointerExit");
	}

	/// <summary>
	/// The axis value is half the angle, so Turn(90) sends 45, and the compass test reads 90
	/// degrees afterwards.
	/// </summary>
	protected static void Turn (float degrees) { Run ("axis Mouse X " + degrees / 2, "frames 1"); }

	/// <summary>
	/// One frame lets the input field take the name, and three frames let the forest scene load.
	/// </summary>
	protected static void NewGame ()
	{
		Run ("send Menu Click_NewGame", "type InputName Bob", "frames 1", "send Menu Click_EnteredName",
			"send Menu StartNewGame_ForestWorld", "frames 3");
	}

	/// <summary>Turns away from the drops ahead (Fire1 would pick them up) and opens the inventory.</summary>
	protected static void OpenInventory () { Turn (180); Run ("press OpenInventory", "frames 1"); }
}
