/*
 * Checks the hint dialogs, the tutorial play guides and the game menu. Hint and Flag read the
 * FlagManager singleton's hint and gimmick arrays, and Open and Sprite read scene objects.
 * RoomFree asks GameMainManager whether the room takes input again after a dialog closes. Guide
 * pairs the guide step held in gimmick flag 81 with the PlayGuide object being shown.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The hints, the tutorial guides, and the game menu.</summary>
public class OverlayTests
{
	static int Flag(int no) { return FlagManager.Instance.gimmickFlagNo[no]; }
	/// <summary>
	/// Hint entries are a separate array from gimmick flags; Hint(0) becomes 1 once the first hint
	/// is bought.
	/// </summary>
	static int Hint(int no) { return FlagManager.Instance.hintFlagNo[no]; }
	/// <summary>
	/// activeInHierarchy makes an object count as closed when it or any of its parents is inactive.
	/// </summary>
	static bool Open(string name) { return Sim.Find(name).activeInHierarchy; }
	static string Sprite(string name) { return Sim.Find(name).GetComponent<Image>().sprite.name; }
	static bool RoomFree() { return Object.FindObjectOfType<GameMainManager>().checkGameStatus(); }

	static void Guide(int step)
	{
		Assert.Equal(step, Flag(81));
		Assert.True(Open("PlayGuide"));
	}

	[Fact]
	public void HintsGoToTheFirstUnsolvedStage()
	{
		using (var world = new World())
		{
			// MoveGsButton and a PlayGuide tap come first, so the hint is asked for in a fresh
			// game after the first guide is dismissed.
			world.Boot().Play("wait 1", "tap StartButton", "tap MoveGsButton", "tap PlayGuide", "tap HintButton");
			Assert.Equal("Watch a short video and get free hint?", Sim.Find("HintDlg1Text").GetComponent<Text>().text);
			world.Play("tap HintNoButton");
			Assert.False(Open("HintDlg"));
			Assert.True(RoomFree());
			// Yes requests an interstitial, records hint 0 as bought and shows its image.
			world.Play("tap HintButton", "tap HintYesButton");
			Assert.True(world.Saw("Chartboost: interstitial requested"));
			Assert.Equal(1, Hint(0));
			Assert.Equal("hint0", Sprite("HintMainImg"));
			// Asking again for the same stage opens the second dialog and not the first.
			world.Play("tap HintCloseButton", "tap HintButton");
			Assert.True(Open("HintDlg2") && !Open("HintDlg1"));

			// With these flags set, the hint button opens no dialog and the room stays free.
			world.Saved(new int[0], (4, 1), (9, 1), (23, 1), (24, 1), (37, 1), (46, 1), (51, 1), (54, 1), (63, 1), (68, 1), (79, 1))
				.Boot().Play("wait 1", "tap StartButton", "tap HintButton");
			Assert.False(Open("HintDlg"));
			Assert.True(RoomFree());
		}
	}

	[Fact]
	public void TheGuidesFollowThePlayerToTheLast()
	{
		using (var world = new World())
		{
			// Steps 1 to 7 advance as the player does what each guide asks. Each PlayGuide tap
			// dismisses the current guide before the next move.
			world.Boot().Play("wait 1", "tap StartButton", "tap MoveGsButton");
			Guide(1);
			world.Play("tap PlayGuide", "swipe down");
			Guide(2);
			world.Play("tap PlayGuide", "swipe left", "swipe left");
			Guide(3);
			world.Play("tap PlayGuide", "tap DeskSpot");
			Guide(4);
			Assert.Equal("Tap to get item.", Sim.Find("GuideText").GetComponent<Text>().text);
			world.Play("tap PlayGuide", "tap DeskTopSpot", "tap item0(Clone)");
			Guide(5);
			world.Play("tap PlayGuide", "tap CloseButton");
			Guide(6);
			world.Play("tap PlayGuide", "swipe down", "swipe down", "tap PyramidSpot", "tap AmidaBox");
			Guide(7);

			// The item-bar guides go on from a game saved before the small lid (28) comes apart.
			world.Saved(new[] { 28, 8 }, (81, 7), (13, 1)).Boot()
				.Play("wait 1", "tap StartButton", "tap Button-ItemBox(Clone)#1", "tap Button-ItemBox(Clone)#1");
			// Booting a save with flag 81 at 7 picks the guides up at step 8, after item 28 is
			// tapped twice in slot #1.
			Guide(8);
			world.Play("tap PlayGuide", "tap item28c", "tap item28b", "tap CloseButton", "tap CloseButton");
			Guide(9);
			// Slot numbers now count the parts added after item 28 comes apart, and this sequence
			// brings step 10.
			world.Play("tap PlayGuide", "tap CloseButton", "tap Button-ItemBox(Clone)#3", "tap Button-ItemBox(Clone)#3", "tap Button-ItemBox(Clone)#1");
			Guide(10);
		}
	}

	[Fact]
	public void TheMenuOpensTheTutorialAndGoesHome()
	{
		using (var world = new World())
		{
			// An open menu takes the room out of play until MenuBackButton closes it.
			world.Saved(new int[0]).Boot().Play("wait 1", "tap StartButton", "tap MenuButton");
			Assert.True(Open("GameMenu") && !RoomFree());
			world.Play("tap MenuBackButton");
			Assert.True(!Open("GameMenu") && RoomFree());
			// Two Next taps reach tutImg2_en, where the Next button is hidden; one Pre tap steps
			// back to tutImg1_en.
			world.Play("tap MenuButton", "tap TutorialButton", "tap TutNextButton", "tap TutNextButton");
			Assert.Equal("tutImg2_en", Sprite("TutImage"));
			Assert.False(Open("TutNextButton"));
			world.Play("tap TutPreButton");
			Assert.Equal("tutImg1_en", Sprite("TutImage"));
			world.Play("tap TutCloseButton");
			Assert.True(!Open("TutDialog") && RoomFree());
			// HomeButton leaves for the title scene.
			world.Play("tap MenuButton", "tap HomeButton");
			Assert.Equal("title", Sim.Scene);
		}
	}
}
