/*
 * Drives the desk view through scripted taps and swipes, then checks gimmick flags, parent
 * objects, positions and the camera level. Each test starts from AtDesk, which boots a saved game
 * with chosen items and flag pairs and walks to the desk. Results are read through Flag from the
 * FlagManager singleton, so every check runs after a boot.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The desk: its three drawers, desk panel 2 and the cards.</summary>
public class DeskTests
{
	/// <summary>
	/// Reads one entry of the singleton's gimmick flag array by index, so a boot must come first
	/// for the instance to exist.
	/// </summary>
	static int Flag(int no) { return FlagManager.Instance.gimmickFlagNo[no]; }

	/// <summary>A saved game started and taken to the desk view (level 1).</summary>
	static World AtDesk(int[] items, params (int, int)[] flags)
	{
		// Saved is chained before Boot, so the boot starts from the given items and flag pairs
		// rather than from a fresh game.
		var world = new World().Saved(items, flags).Boot();
		// The three-second wait comes before the first tap because the title buttons ignore taps
		// until the fade ends, as TitleTests shows.
		world.Play("wait 3", "tap StartButton", "swipe down", "tap DeskSpot");
		return world;
	}

	[Fact]
	public void Drawer1OpensForItems10And11AndShutsOnTheWayBack()
	{
		using (var world = AtDesk(new int[0]))
		{
			world.Play("tap deskDrawer1", "tap item10(Clone)", "tap CloseButton", "tap item11(Clone)", "tap CloseButton");
			// After both items are taken, flags 17, 18 and 83 are all 1; only 83 is cleared by
			// backing out.
			Assert.Equal(new[] { 1, 1, 1 }, new[] { Flag(17), Flag(18), Flag(83) });
			world.Play("swipe down");
			Assert.Equal(0, Flag(83));
			// Leaving the view slides the drawer back, so its x is checked to three decimals at
			// -3.4.
			Assert.Equal(-3.4f, Sim.Find("deskDrawer1").transform.position.x, 3);
		}
	}

	[Fact]
	public void TheFinishedFrameOnDeskPanel2OpensDrawer2AndLaterTapsGoStraightThere()
	{
		using (var world = AtDesk(new[] { 7 }, (12, 1), (14, 1), (15, 2)))
		{
			// The item slot is tapped between the two panel taps, so the second panel tap uses
			// item 7. Flag 15 at 2 in the save is the only difference from the unfinished-frame
			// test.
			world.Play("tap DeskPanel2", "tap Button-ItemBox(Clone)", "tap DeskPanel2");
			Assert.Equal(new[] { 1, 1 }, new[] { Flag(52), Flag(84) });
			// Item 7 ends up parented to the drawer object.
			Assert.Equal("deskDrawer2", Sim.Find("item7(Clone)").transform.parent.gameObject.name);
			// With flag 84 already set, a panel tap from further out takes the camera straight to
			// level 2.
			world.Play("swipe down", "tap DeskPanel2");
			Assert.Equal(1, Flag(84));
			Assert.Equal(2, Object.FindObjectOfType<MainCameraManager>().checkCameraPosLevel());
		}
	}

	[Fact]
	public void AnUnfinishedFrameOnDeskPanel2DoesNothing()
	{
		using (var world = AtDesk(new[] { 7 }, (12, 1), (14, 1)))
		{
			world.Play("tap DeskPanel2", "tap Button-ItemBox(Clone)", "tap DeskPanel2");
			// Without flag 15 at 2, flag 52 stays 0 and the slot button still exists, so item 7
			// was not used up.
			Assert.Equal(0, Flag(52));
			Assert.NotNull(Sim.Find("Button-ItemBox(Clone)"));
		}
	}

	[Fact]
	public void Drawer2GivesCard31AndTheBusinessCard()
	{
		using (var world = AtDesk(new int[0], (52, 1)))
		{
			// CloseButton dismisses the first item's dialog before the second item can be tapped.
			world.Play("tap DeskPanel2", "tap item31(Clone)", "tap CloseButton", "tap item32(Clone)");
			Assert.Equal(new[] { 1, 1 }, new[] { Flag(77), Flag(80) });
		}
	}

	[Fact]
	public void Drawer3OpensOnlyOnceTheKnobIsOnIt()
	{
		using (var world = AtDesk(new[] { 5, 18 }, (54, 1), (55, 1)))
		{
			// Slots follow the items array, so #1 is item 5 and #2 is item 18. Item 5 leaves flags
			// 56 and 85 at 0.
			world.Play("tap Button-ItemBox(Clone)#1", "tap deskDrawer3");
			Assert.Equal(new[] { 0, 0 }, new[] { Flag(56), Flag(85) });
			// Only item 18 sets flag 56 and is left parented to the drawer; flag 85 still waits
			// for a further tap.
			world.Play("tap Button-ItemBox(Clone)#2", "tap deskDrawer3");
			Assert.Equal(new[] { 1, 0 }, new[] { Flag(56), Flag(85) });
			Assert.Equal("deskDrawer3", Sim.Find("item18(Clone)").transform.parent.gameObject.name);
			// The next drawer tap sets flag 85, and item 19 can then be taken, which sets flag 57.
			world.Play("tap deskDrawer3", "tap item19(Clone)");
			Assert.Equal(new[] { 1, 1 }, new[] { Flag(85), Flag(57) });
		}
	}

	[Fact]
	public void Cards29And30GoToTheBarAndOpenInTheCloseUp()
	{
		using (var world = AtDesk(new int[0]))
		{
			// The second card is picked after backing out from the desk top. Each card's
			// dialog-open message must appear in the log.
			world.Play("tap DeskTopSpot", "tap item29(Clone)", "tap CloseButton", "swipe down", "tap item30(Clone)");
			Assert.Equal(new[] { 1, 1 }, new[] { Flag(75), Flag(76) });
			Assert.True(world.Saw("open item DLG. item : 29") && world.Saw("open item DLG. item : 30"));
		}
	}
}
