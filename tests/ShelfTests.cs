/*
 * Drives the bookshelf slide puzzle, the amida box, the two shelf boxes and the corner 5 figure
 * boxes. Started boots a saved game with the given items and flags and taps StartButton without
 * backing out, then returns the World it was given. The assertions compare flags, positions to
 * three decimals, and GameMainManager's status and animation mode.
 */
using UnityEngine;
using Xunit;

/// <summary>The bookshelf, the amida box and the shelf boxes.</summary>
public class ShelfTests
{
	static int Flag(int no) { return FlagManager.Instance.gimmickFlagNo[no]; }

	/// <summary>A saved game with these items in the bar and flags, started from the title.</summary>
	static World Started(World world, int[] items, params (int, int)[] flags)
	{
		// No swipe follows StartButton, so each test starts at the opening view and moves the
		// camera itself.
		world.Saved(items, flags).Boot().Play("wait 1", "tap StartButton");
		return world;
	}

	[Fact]
	public void TheBlocksInTheAnswerSlideTheShelfAsideAndABlockAtTheEndOfItsRowStays()
	{
		using (var world = Started(new World(), new int[0]))
		{
			// Block 2 is dragged left three times; only its row flag, 27, reaches 2. Its x then
			// stays at -2.41364 while the shelf slides to -1.663164.
			world.Play("swipe down", "tap bookShelf", "drag BookBlock0 150 0", "drag BookBlock1 -150 0",
				"drag BookBlock2 -150 0", "drag BookBlock2 -150 0", "drag BookBlock2 -150 0", "drag BookBlock3 -150 0");
			Assert.Equal(new[] { 1, 0, 1, 2, 1 }, new[] { Flag(24), Flag(25), Flag(26), Flag(27), Flag(28) });
			Assert.Equal(-1.663164f, Sim.Find("bookShelf").transform.position.x, 3);
			Assert.Equal(-2.41364f, Sim.Find("BookBlock2").transform.position.x, 3);
		}
	}

	[Fact]
	public void TheBallInTheOpenedAmidaBoxStartsTheSignalAndTheCameraComesBack()
	{
		using (var world = Started(new World(), new[] { 0 }, (0, 1)))
		{
			// The cap is dragged open before the hole is tapped. With no item selected, the hole
			// tap sets flag 1 but not flag 2.
			world.Play("tap AmidaBox", "drag AmidaBoxCap 150 0", "tap AmidaBoxHole");
			Assert.Equal(1, Flag(1));
			Assert.Equal(0, Flag(2));
			Assert.False(Sim.Find("signalPlate1").activeSelf);
			// With item 0 selected, the hole tap sets flag 2 and the animator's amidaBallIn, and
			// it turns on signal plate 1 with input open.
			world.Play("tap Button-ItemBox(Clone)", "tap AmidaBoxHole");
			Assert.Equal(1, Flag(2));
			Assert.True(Sim.Find("AmidaBox").GetComponent<Animator>().GetBool("amidaBallIn"));
			Assert.True(Sim.Find("signalPlate1").activeSelf && Sim.Find("Signal").GetComponent<SignalObjManager>().returnIsInputAvailable());
			var camera = Sim.Find("MainCamera").transform;
			// The camera returns to a fixed position, faces along +z within 0.001, and the room
			// takes input again.
			Assert.Equal(new Vector3(0.87f, 1.20f, 4.24f), camera.position);
			Assert.True((camera.rotation * new Vector3(0, 0, 1)).z > 0.999f);
			Assert.True(Sim.Find("GameMainManager").GetComponent<GameMainManager>().checkGameStatus());
		}
	}

	[Fact]
	public void TheKeyInTheLeftBoxLetsItOpenAndTheLeverBeTaken()
	{
		using (var world = Started(new World(), new[] { 3 }, (63, 1)))
		{
			// Using key item 3 in the keyhole and then tapping the box sets flag 65 and moves the
			// box past z -2.
			world.Play("tap ShelfCorner1", "tap Button-ItemBox(Clone)", "tap BoxLeftKeyHole", "tap boxLeft");
			Assert.Equal(1, Flag(65));
			Assert.True(Sim.Find("boxLeft").transform.position.z > -2f);
			world.Play("tap item21(Clone)");
			Assert.Equal(1, Flag(66));
		}
	}

	[Fact]
	public void TheRightBoxPanelsTurnOneStepATapAndTheAnswerOpensTheBox()
	{
		using (var world = Started(new World(), new int[0], (37, 1), (39, 0)))
		{
			var face1 = Sim.Find("BoxRpanel0/face1").transform.localPosition;
			// One tap turns panel 0 by one step, so face0 takes the local position face1 had
			// before.
			world.Play("tap ShelfCorner4", "tap boxR", "tap BoxRpanel0");
			Assert.Equal(face1, Sim.Find("BoxRpanel0/face0").transform.localPosition);
			// With the single tap on panel 0, three taps on panel 2 and two on panel 3 reach the
			// answer and set flag 46.
			world.Play("tap BoxRpanel2", "tap BoxRpanel2", "tap BoxRpanel2", "tap BoxRpanel3", "tap BoxRpanel3");
			Assert.Equal(1, Flag(46));
			world.Play("tap item6(Clone)");
			Assert.Equal(1, Flag(47));
		}
	}

	[Fact]
	public void AnOpenedRightBoxKeepsTheLockUntilItHasOpenedAgain()
	{
		using (var world = Started(new World(), new int[0], (37, 1), (39, 0), (46, 1)))
		{
			world.Play("tap ShelfCorner4");
			// Sim.Tap and Sim.Run are used instead of Play so the timing can be checked. Animation
			// mode is still on 0.7 s after the tap on the opened box and off by 1.7 s.
			Sim.Tap(Sim.Find("boxR"));
			Sim.Run(0.7f);
			var game = Sim.Find("GameMainManager").GetComponent<GameMainManager>();
			Assert.True(game.checkObjAnimationMode());
			Sim.Run(1f);
			Assert.False(game.checkObjAnimationMode());
		}
	}

	[Fact]
	public void TheFigureBoxesOfCorner5OpenOneByOneAndUncoverFrame3()
	{
		using (var world = Started(new World(), new int[0], (37, 1), (39, 0)))
		{
			// Four taps on FigBox5 are not enough for frame3 to set flag 41; after a fifth tap the
			// frame3 tap sets it.
			world.Play("tap ShelfCorner5", "tap FigBox5", "tap FigBox5", "tap FigBox5", "tap FigBox5", "tap frame3");
			Assert.Equal(0, Flag(41));
			world.Play("tap FigBox5", "tap frame3");
			Assert.Equal(1, Flag(41));
		}
	}
}
