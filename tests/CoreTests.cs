/*
 * Each test starts a simulated game through World, from a fresh boot or from a save with given
 * items and gimmick flags, plays scripted taps, swipes, drags and waits, and then checks flags,
 * the camera's zoom level and position, Image sprite names and the saved itemData string. The
 * helpers read the flag table, MainCameraManager's level and a sprite's name, and each World is
 * disposed when its test ends.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The room, the camera, the item bar and the close-up.</summary>
public class CoreTests
{
	static int Flag(int no) { return FlagManager.Instance.gimmickFlagNo[no]; }
	static int Level() { return Sim.Find("MainCamera").GetComponent<MainCameraManager>().checkCameraPosLevel(); }
	/// <summary>
	/// Throws instead of returning null when the object, its Image or its sprite is missing, which
	/// fails the test.
	/// </summary>
	static string Sprite(string name) { return Sim.Find(name).GetComponent<Image>().sprite.name; }

	/// <summary>A saved game with these items in the bar and flags, started from the title.</summary>
	static World Continued(World world, int[] items, params (int, int)[] flags)
	{
		// Saves the items and flags, boots and taps StartButton, so the test begins in a continued
		// game rather than a new one.
		world.Saved(items, flags).Boot().Play("wait 1", "tap StartButton");
		return world;
	}

	[Fact]
	public void ANewGameWritesTheFirstBootFlagsAndAStartAgainContinues()
	{
		using (var world = new World())
		{
			world.Boot().Play("wait 1", "tap StartButton", "tap MoveGsButton");
			Assert.True(world.Saw("sound: door-close2") && world.Saw("sound: key-in1"));
			Assert.All(new[] { 35, 39, 42, 43, 44, 45 }, no => Assert.Equal(1, Flag(no)));

			world.Saved(new[] { 0 }).Boot().Play("wait 1", "tap StartButton", "swipe down", "swipe left");
			world.Boot().Play("wait 1", "tap StartButton");
			// A continued game must not replay the new game's door sound.
			Assert.False(world.Saw("door-close2"));
			Assert.Equal(0, Level());
			Assert.Equal(new Vector3(0, 1.54f, 4.6f), Sim.Find("MainCamera").transform.position);
			Assert.Equal("item0", Sprite("ItemImage"));

			// On a device whose locale writes a decimal comma, the view is saved and read back the same.
			var comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
			comma.NumberFormat.NumberDecimalSeparator = ",";
			CultureInfo.CurrentCulture = comma;
			world.Play("swipe left");
			var seen = Sim.Find("MainCamera").transform.position;
			world.Boot();
			// Set again after Boot so that reading the saved view back also happens under the
			// comma culture.
			CultureInfo.CurrentCulture = comma;
			world.Play("wait 1", "tap StartButton");
			Assert.Equal(seen, Sim.Find("MainCamera").transform.position);
		}
	}

	[Fact]
	public void SwipesTurnTheRoomSpotsZoomInAndSwipeDownStepsBack()
	{
		using (var world = Continued(new World(), new int[0]))
		{
			world.Play("swipe down", "swipe left");
			Assert.Equal(0, Level());
			// Compared to two decimal places, as turned angles carry float rounding.
			Assert.Equal(180f, Sim.Find("MainCamera").transform.eulerAngles.y, 2);
			world.Play("tap DeskSpot", "tap DeskTopSpot");
			Assert.Equal(2, Level());
			world.Play("swipe down");
			Assert.Equal(1, Level());
			Assert.Equal(new Vector3(0.1f, 1.54f, 0.8f), Sim.Find("MainCamera").transform.position);
		}
	}

	[Fact]
	public void TakenItemsGoToTheBarAndLeaveTheRoom()
	{
		using (var world = Continued(new World(), new int[0], (2, 1), (3, 1)))
		{
			world.Play("tap key1", "tap CloseButton", "swipe down", "tap DeskSpot", "tap DeskTopSpot", "tap item0(Clone)", "tap CloseButton");
			Assert.Equal(1, Flag(4));
			Assert.Equal(1, Flag(0));
			Assert.Null(Sim.Find("key1"));
			Assert.Null(Sim.Find("item0(Clone)"));
			// 1 then 0, in the order the two were taken, each followed by a comma.
			Assert.Equal("1,0,", PlayerPrefs.GetString("itemData"));
		}
	}

	[Fact]
	public void TheBarSelectsThenOpensTheCloseUpWhichTurnsAndCloses()
	{
		using (var world = Continued(new World(), new[] { 1 }))
		{
			world.Play("tap Button-ItemBox(Clone)");
			Assert.Equal("itemFrameSelected", Sprite("Button-ItemBox(Clone)"));
			world.Play("tap Button-ItemBox(Clone)");
			Assert.Equal("Key", Sim.Find("ItemName").GetComponent<Text>().text);
			var closeUp = Sim.Find("RoomItemManager/item1(Clone)").transform;
			var before = closeUp.eulerAngles;
			world.Play("drag ItemDialog 200 0", "swipe down");
			// A 200-unit drag to the right on the dialog must turn the close-up object.
			Assert.NotEqual(before, closeUp.eulerAngles);
			Assert.Equal(1, Level());
			world.Play("tap CloseButton", "swipe down");
			Assert.False(Sim.Find("ItemDialog").activeSelf);
			Assert.Equal(0, Level());
		}
	}

	[Fact]
	public void TheLensOnTheOpenBaseMakesTheMagnifyingGlass()
	{
		using (var world = Continued(new World(), new[] { 11, 12 }, (18, 1), (19, 1), (20, 1)))
		{
			world.Play("tap Button-ItemBox(Clone)#1", "tap Button-ItemBox(Clone)#1", "tap Button-ItemBox(Clone)#2", "tap item11(Clone)");
			Assert.Equal("25,", PlayerPrefs.GetString("itemData"));
			// Sim logs exceptions from handlers and messages instead of throwing them, so only the
			// printed lines show them.
			Assert.DoesNotContain(world.Printed, line => line.Contains("Exception"));
		}
	}

	[Fact]
	public void ThePanelAndTheRingComeApart()
	{
		using (var world = Continued(new World(), new[] { 28, 26 }, (9, 1), (10, 1), (68, 1), (69, 1)))
		{
			world.Play("tap Button-ItemBox(Clone)#1", "tap Button-ItemBox(Clone)#1", "tap item28c", "tap item28b", "tap CloseButton", "tap CloseButton");
			// Taking the panel apart replaces 28 with 5 and 7 after 26; the ring then replaces 26
			// with 15 and 16 at the end.
			Assert.Equal("26,5,7,", PlayerPrefs.GetString("itemData"));
			world.Play("tap Button-ItemBox(Clone)#1", "tap Button-ItemBox(Clone)#1", "tap ringPoint");
			Assert.Equal("5,7,15,16,", PlayerPrefs.GetString("itemData"));
		}
	}

	[Fact]
	public void TheFramePartsGoOnTheirPointsAndComeOffWithoutAPartner()
	{
		using (var world = Continued(new World(), new[] { 7, 8, 9 }, (11, 1), (12, 1)))
		{
			world.Play("tap Button-ItemBox(Clone)#1", "tap Button-ItemBox(Clone)#1", "tap Button-ItemBox(Clone)#3", "tap point2");
			Assert.Equal(2, Flag(15));
			// Tapping point2 again with no partner placed takes the part off, and flag 15 falls
			// back to 0.
			world.Play("tap point2", "tap CloseButton", "tap CloseButton");
			Assert.Equal(0, Flag(15));
			// The removed part 7 goes back in at the end of the bar.
			Assert.Equal("8,9,7,", PlayerPrefs.GetString("itemData"));
			world.Play("tap Button-ItemBox(Clone)#3", "tap Button-ItemBox(Clone)#3", "tap Button-ItemBox(Clone)#2", "tap point2",
				"tap Button-ItemBox(Clone)#1", "tap point1");
			Assert.Equal(1, Flag(14));
			Assert.Equal(2, Flag(15));
			Assert.Equal("item30", Sprite("ItemImage"));
		}
	}

	[Fact]
	public void ThePyramidTopsButtonMakesItItem27()
	{
		using (var world = Continued(new World(), new[] { 4 }, (5, 1), (6, 1)))
		{
			world.Play("tap Button-ItemBox(Clone)", "tap Button-ItemBox(Clone)", "tap pilamidTbtn");
			Assert.Equal(1, Flag(7));
			// Item 4 leaves the bar and item 27 is the only entry.
			Assert.Equal("27,", PlayerPrefs.GetString("itemData"));
			Assert.Equal("item27", Sprite("ItemImage"));
		}
	}
}
