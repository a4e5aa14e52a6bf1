/*
 * Tests the magic hands, the flower gimmick and the lens hint. Each test boots a saved game
 * through Continued, plays taps, and then reads flags, animator bools, transforms and the camera
 * level. Level, Bool and Flag are small readers over objects found through Sim. Continued returns
 * the World it was handed, so a test can wrap it in using.
 */
using UnityEngine;
using Xunit;

/// <summary>The magic hands, the flower and the lens hint.</summary>
public class HandsTests
{
	static int Flag(int no) { return FlagManager.Instance.gimmickFlagNo[no]; }
	/// <summary>
	/// Reads the camera level from MainCameraManager on MainCamera; the tests compare it with 1 and
	/// 3 to see whether a tap moved the camera.
	/// </summary>
	static int Level() { return Sim.Find("MainCamera").GetComponent<MainCameraManager>().checkCameraPosLevel(); }
	/// <summary>
	/// Reads a bool parameter of the Animator on the named object, used for shutter and flower
	/// states.
	/// </summary>
	static bool Bool(string name, string param) { return Sim.Find(name).GetComponent<Animator>().GetBool(param); }

	/// <summary>A saved game (the first-boot flags, so the gear is on the left hand) with these items and flags, started.</summary>
	static World Continued(World world, int[] items, params (int, int)[] flags)
	{
		// Only a one-second wait here, then the swipe down backs the camera out before the test's
		// own taps.
		world.Saved(items, flags).Boot().Play("wait 1", "tap StartButton", "swipe down");
		return world;
	}

	[Fact]
	public void TheScrewdriverTakesEachScrewOutAndThenItsPlateComesOff()
	{
		using (var world = Continued(new World(), new[] { 13 }))
		{
			// With the screwdriver, item 13, selected, a single tap on obj0 leaves flag 33 at 0.
			world.Play("tap MHleft", "tap Button-ItemBox(Clone)", "tap obj0(Clone)");
			Assert.Equal(0, Flag(33));
			// Tapping obj2 and then obj0 again finishes the left hand; the right hand repeats this
			// with obj3 and obj1. Flags 31 to 34 are then set.
			world.Play("tap obj2(Clone)", "tap obj0(Clone)", "swipe down", "tap MHright", "tap obj3(Clone)", "tap obj1(Clone)");
			Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { Flag(31), Flag(32), Flag(33), Flag(34) });
			// The ?? chain is null only when none of the four screw objects remain.
			Assert.Null(Sim.Find("obj0(Clone)") ?? Sim.Find("obj1(Clone)") ?? Sim.Find("obj2(Clone)") ?? Sim.Find("obj3(Clone)"));
		}
	}

	[Fact]
	public void TheGearGoesRightAndBackAndOnlyItsHandMovesTheLeftDownOpensTheFlowerHint()
	{
		using (var world = Continued(new World(), new int[0]))
		{
			// With the right hand pressed down first, the gear moves from the left set to the
			// right. This gives flag 35 = 0 and 36 = 1, and mhRightGear now exists.
			world.Play("tap MHleft", "tap mhRightBtnDown", "tap mhLeftGearSet", "tap CloseButton", "tap Button-ItemBox(Clone)", "tap mhRightGearSet");
			Assert.Equal((0, 1), (Flag(35), Flag(36)));
			Assert.NotNull(Sim.Find("mhRightGear"));
			// Moving the gear back restores 35 and clears 36. The left down press then sets 39,
			// while 38 stays 0.
			world.Play("tap mhLeftBtnDown", "tap mhRightGearSet", "tap CloseButton", "tap Button-ItemBox(Clone)", "tap mhLeftGearSet");
			Assert.Equal((1, 0, 0, 1), (Flag(35), Flag(36), Flag(38), Flag(39)));
			// Flag 38 is set only by the later flowerHint tap. The left shutter stays down, and
			// the camera ends at a fixed close-up position.
			world.Play("tap mhLeftBtnDown", "swipe down", "tap MHleft", "tap flowerHint");
			Assert.Equal(1, Flag(38));
			Assert.False(Bool("ShelfShutterLeft", "isShutterUp"));
			Assert.Equal(new Vector3(3.375f, 2.527f, -0.94f), Sim.Find("MainCamera").transform.position);
		}
	}

	[Fact]
	public void TheShaftFitsBeforeAnyButtonPressTurnsTheRightGearAndTheRightUpOpensTheShelf()
	{
		using (var world = Continued(new World(), new[] { 10 }, (35, 0), (36, 1)))
		{
			// The first slot tap without an item does nothing. After item 10 is selected, the
			// second tap sets flag 37 and shows the shaft.
			world.Play("tap MHright", "tap mhRightShaftSlot", "tap Button-ItemBox(Clone)", "tap mhRightShaftSlot");
			Assert.Equal(1, Flag(37));
			Assert.True(Sim.Find("mhRightShaft").activeSelf);
			// Fitting the shaft turns the right gear to 120 degrees about z and leaves the camera
			// at level 1.
			Assert.Equal(120f, Sim.Find("mhRightGear").transform.eulerAngles.z, 1);
			Assert.Equal(1, Level());
			// The right up press opens the right shutter without setting flag 39.
			world.Play("tap mhRightBtnUp");
			Assert.Equal(0, Flag(39));
			Assert.True(Bool("ShelfShutterRight", "isShutterUp"));
		}
	}

	[Fact]
	public void TheSmallLeverAndTheLeversInOrderOpenTheFlowerForTheRingAWrongOrderFails()
	{
		using (var world = Continued(new World(), new[] { 21 }, (65, 1), (66, 1)))
		{
			// Lever taps before the small lever is on its stand end with the cancel sound, and
			// lever 1 is left at 0 degrees.
			world.Play("tap FlowerSpot", "tap flower", "tap flowerSmallStand", "tap flowerLever1", "tap flowerLever2", "tap flowerLever1",
				"tap flowerLever2", "tap flowerLever1", "tap flowerLever2");
			Assert.True(world.Saw("sound: cancel3"));
			Assert.Equal(0f, Sim.Find("flowerLever1").transform.eulerAngles.z, 1);
			// Once item 21 is on the small lever stand, this lever order sets flags 67 and 68 and
			// the flower's isFlowerCleared.
			world.Play("tap Button-ItemBox(Clone)", "tap flowerSmallLeverStand", "tap flowerLever1", "tap flowerLever2", "tap flowerSmallStand",
				"tap flowerLever2", "tap flowerSmallStand", "tap flowerLever1");
			Assert.Equal((1, 1), (Flag(67), Flag(68)));
			Assert.True(Bool("flower", "isFlowerCleared"));
			// Level 3 of the flower then gives item 26, which sets flag 69.
			world.Play("tap flowerLevel3", "tap item26(Clone)");
			Assert.Equal(1, Flag(69));
		}
	}

	[Fact]
	public void TheGlassOnTheStringTurnsThePaperAndStartsTheSignalThenTapsLookCloser()
	{
		using (var world = Continued(new World(), new[] { 25 }))
		{
			// The paper is tapped first to zoom in. Then the slot selects item 25, which is used
			// on the string.
			world.Play("tap DeskSpot", "tap lensHintPaper", "tap Button-ItemBox(Clone)", "tap lensHintString");
			Assert.Equal(1, Flag(21));
			// Fitting item 25 turns the paper 180 degrees about z, shows the second signal plate
			// and opens signal input.
			Assert.Equal(180f, Sim.Find("lensHintPaper").transform.eulerAngles.z, 1);
			Assert.True(Sim.Find("signalPlate2").activeSelf && Sim.Find("Signal").GetComponent<SignalObjManager>().returnIsInputAvailable());
			// A second string tap now zooms the camera to level 3.
			world.Play("tap lensHintString");
			Assert.Equal(3, Level());
		}
	}
}
