/*
 * Exercises the signal pad, the telephone, the stage, the wall J box, the wall room door and the
 * exit. Game boots a saved game and backs out to level 0. Press turns a digit string into one
 * signalBtn tap per character. Turn rounds the z angle to whole degrees so door swings compare as
 * integers. The wall plate is compared through PrinterTests.Axes, which both classes use.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The signal, the telephone, the stage, the wall J box, the wall room and the exit with the clear canvas.</summary>
public class SignalTests
{
	/// <summary>A saved game started from the title, the camera swiped back to level 0.</summary>
	static World Game(int[] items, params (int no, int value)[] flags)
	{
		// Named tuple elements only document the pairs; Saved receives them the same way as in the
		// other classes.
		var world = new World().Saved(items, flags).Boot();
		world.Play("wait 2", "tap StartButton", "swipe down");
		return world;
	}

	static int Flag(int no) { return FlagManager.Instance.gimmickFlagNo[no]; }

	/// <summary>The object's turn about its z, in whole degrees from 0 to 359.</summary>
	static int Turn(string name) { return (int)Math.Round(Sim.Find(name).transform.eulerAngles.z) % 360; }

	/// <summary>
	/// Each character becomes one tap; for example, "213" gives signalBtn2, signalBtn1 and
	/// signalBtn3.
	/// </summary>
	static string[] Press(string buttons) { return buttons.Select(b => "tap signalBtn" + b).ToArray(); }

	[Fact]
	public void EachSignalSequenceOpensItsRingAndGivesItsKey()
	{
		// Each sequence as a saved game's Start picks it up: the amida ball (2), the lens hint (21), the printer (61).
		string[] answers = { "322112", "23213", "113123" };
		// The three arrays line up by index: the trigger flag set in the save, the flag set by the
		// right sequence, and the flag set once the key is taken.
		int[] trigger = { 2, 21, 61 }, opened = { 3, 22, 64 }, taken = { 4, 23, 63 };
		for (int i = 0; i < 3; i++)
			using (var world = Game(new int[0], (trigger[i], 1)))
			{
				world.Play("tap Signal");
				// Only the first sequence is also tried wrong. Six 1s play the cancel sound and
				// leave flag 3 at 0.
				if (i == 0)
				{
					world.Play(Press("111111"));
					Assert.True(world.Saw("sound: cancel3"));
					Assert.Equal(0, Flag(3));
				}
				world.Play(Press(answers[i]));
				Assert.Equal(1, Flag(opened[i]));
				// The keys are named key1 to key3, so i + 1 picks the key for sequence i.
				world.Play("tap key" + (i + 1), "tap CloseButton");
				Assert.Equal(1, Flag(taken[i]));
			}
	}

	[Fact]
	public void ANewSignalSequenceDropsTheInputOfTheOneBefore()
	{
		using (var world = Game(new[] { 25 }, (2, 1)))
		{
			world.Play("tap Signal");
			// Only the first five presses of the first answer are entered before the lens hint
			// starts the second sequence. The full second answer then sets flag 22.
			world.Play(Press("32211"));
			world.Play("swipe down", "tap DeskSpot", "tap lensHintPaper", "tap Button-ItemBox(Clone)", "tap lensHintString", "swipe down", "swipe down", "tap Signal");
			world.Play(Press("23213"));
			Assert.Equal(1, Flag(22));
		}
	}

	[Fact]
	public void TheGearAndTheNumberRaiseTheCapOverTheKnob()
	{
		using (var world = Game(new[] { 17 }))
		{
			// Tapping the plate again without the right item leaves flag 53 at 0 and the number
			// buttons hidden.
			world.Play("tap telephone", "tap telephonePlate", "tap Button-ItemBox(Clone)", "tap telephonePlate", "tap telephonePlate");
			Assert.Equal(0, Flag(53));
			Assert.False(Sim.Find("telBtns").activeSelf);
			world.Play("tap CloseButton", "tap Button-ItemBox(Clone)", "tap telephonePlate");
			// A wrong seven-digit number plays the cancel sound. The right one sets flag 54, and
			// item 18 can then be taken.
			world.Play("1234567".Select(d => "tap telBtn" + d).ToArray());
			Assert.True(world.Saw("sound: cancel3"));
			world.Play("7493502".Select(d => "tap telBtn" + d).ToArray());
			Assert.Equal(1, Flag(54));
			world.Play("tap item18(Clone)");
			Assert.Equal(1, Flag(55));
		}
	}

	[Fact]
	public void TheRingAndTheStonesOpenTheStage()
	{
		using (var world = Game(new[] { 16, 14, 15 }, (51, 1)))
		{
			// The ring and both stones are fitted before the last J box tap. That tap sets flag
			// 73, raises picBoard1 to y 2.3 and enables the weather button collider.
			world.Play("tap stageArea", "tap Button-ItemBox(Clone)#1", "tap stageJbox", "tap Button-ItemBox(Clone)#1", "tap stageRedStoneBox",
				"tap Button-ItemBox(Clone)#1", "tap stageGreenStoneBox", "tap stageJbox");
			Assert.Equal(1, Flag(73));
			Assert.Equal(2.3f, Sim.Find("picBoard1").transform.position.y, 2);
			Assert.True(Sim.Find("stageWeatherBtn0").GetComponent<Collider>().enabled);
		}
	}

	[Fact]
	public void TheWallJBoxOpensForBothPanelsAndShutsWhenTheCameraLeaves()
	{
		using (var world = Game(new[] { 13, 5, 6 }))
		{
			world.Play("tap WallJSpot", "tap Button-ItemBox(Clone)#1", "tap obj6(Clone)", "tap Button-ItemBox(Clone)#2", "tap wallJdoorLeft",
				"tap Button-ItemBox(Clone)#2", "tap wallJdoorRight", "tap item14(Clone)", "tap CloseButton");
			Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { Flag(48), Flag(49), Flag(50), Flag(51) });
			// Math.Round followed by % 360 makes 359.6 read as 0, not 360. The open left door
			// reads 120, backing out returns it to 0, and on return the right door reads 240.
			Assert.Equal(120, Turn("wallJdoorLeft"));
			world.Play("swipe down");
			Assert.Equal(0, Turn("wallJdoorLeft"));
			world.Play("tap WallJSpot");
			Assert.Equal(240, Turn("wallJdoorRight"));

			// A restart shows the plate where the swing left it.
			var swung = PrinterTests.Axes("wallJplate");
			world.Boot().Play("wait 2", "tap StartButton");
			Assert.True((PrinterTests.Axes("wallJplate") - swung).magnitude < 0.01f);
		}
	}

	[Fact]
	public void WallJDoorsOpenAtStartShutWhenTheCameraLeaves()
	{
		// With the door flags already set in the save, both doors read 0 degrees at level 0.
		using (var world = Game(new int[0], (48, 1), (49, 1), (50, 1)))
			Assert.Equal(new[] { 0, 0 }, new[] { Turn("wallJdoorLeft"), Turn("wallJdoorRight") });
	}

	[Fact]
	public void TheKeyOpensTheWallRoomDoorOnceUntilTheCameraLeaves()
	{
		using (var world = Game(new[] { 2 }, (24, 1)))
		{
			// A second door tap after the key does not swing the door further, so it still reads
			// 270.
			world.Play("tap WallJSpot", "tap wallRoomArea", "tap Button-ItemBox(Clone)", "tap wallRoomKeyHole", "tap wallRoomDoor", "tap wallRoomDoor");
			Assert.Equal(1, Flag(29));
			Assert.Equal(270, Turn("wallRoomDoor"));
			world.Play("swipe down");
			Assert.Equal(0, Turn("wallRoomDoor"));
		}
	}

	[Fact]
	public void TheExitKeyOpensTheDoorAndTheLetterTheClearCanvas()
	{
		using (var world = Game(new[] { 22 }, (78, 1), (79, 1)))
		{
			world.Play("tap exitDoorArea", "tap Button-ItemBox(Clone)", "tap exitDoor");
			Assert.Equal(1, Flag(82));
			Assert.True(world.Saw("sound: door-open1"));
			world.Play("tap letter2");
			Assert.False(Sim.Find("Canvas").activeSelf);
			Assert.True(Sim.Find("GameClearCanvas").activeSelf);
			// Two seconds after the tap, the clear button's alpha is 0.5 and a further tap is not
			// taken. Waiting 2.1 s more loads the gameClear scene.
			Sim.Tap(Sim.Find("GameClearButton"));
			Sim.Run(2f);
			Assert.Equal(0.5f, Sim.Find("GameClearButton").GetComponent<UnityEngine.UI.Image>().color.a, 1);
			Assert.False(Sim.Tap(Sim.Find("GameClearButton")));
			world.Play("wait 2.1");
			Assert.Equal("gameClear", Sim.Scene);
		}
	}
}
