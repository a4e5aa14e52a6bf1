/*
 * Checks the title and clear scenes: the banner request at boot, the fade that holds back the
 * buttons, first-run routing, the new-game dialog in the system language, the share links and the
 * review button. PlayerPrefs and the LANG environment variable are set between boots to choose
 * what the next boot shows.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TitleTests
{
	[Fact]
	public void BootAsksForTheBannerAndTheButtonsWaitForTheFade()
	{
		using (var world = new World().Boot())
		{
			// A StartButton tap before the fade ends reaches nothing. The cover's alpha is 0
			// before the second tap plays the decision sound.
			Assert.True(world.Saw("banner requested"));
			Assert.Equal("title", Sim.Scene);
			world.Play("tap StartButton");
			Assert.True(world.Saw("nothing takes a tap on StartButton"));
			Assert.Equal(0f, Sim.Find("BlackBg2").GetComponent<Image>().color.a);
			world.Play("tap StartButton");
			Assert.True(world.Saw("sound: decision8"));
		}
	}

	[Fact]
	public void FirstRunShowsTheLetterThenALaterRunGoesStraightToTheRoom()
	{
		using (var world = new World().Boot())
		{
			world.Play("wait 2", "tap StartButton");
			Assert.Equal("title", Sim.Scene);
			world.Play("tap MoveGsButton");
			Assert.Equal("gameMain", Sim.Scene);

			// IS_FIRST_BOOT set to 1 and saved makes the next boot skip the letter and go straight
			// to gameMain.
			PlayerPrefs.SetInt("IS_FIRST_BOOT", 1);
			PlayerPrefs.Save();
			world.Boot().Play("wait 2", "tap StartButton");
			Assert.Equal("gameMain", Sim.Scene);
		}
	}

	[Fact]
	public void NewGameAsksInTheSystemLanguageAndYesDeletesTheSave()
	{
		using (var world = new World())
		{
			// LANG is set before Boot to choose the dialog's language, then set back to C for the
			// second boot.
			Environment.SetEnvironmentVariable("LANG", "ja_JP.UTF-8");
			world.Boot().Play("wait 2", "tap NewGameButton");
			Assert.Equal("データを初期化しますか？", Sim.Find("NewGameText").GetComponent<Text>().text);
			world.Play("tap NoButton");
			Assert.False(Sim.Find("NewGameDialog").activeSelf);

			Environment.SetEnvironmentVariable("LANG", "C");
			PlayerPrefs.SetInt("IS_FIRST_BOOT", 1);
			PlayerPrefs.Save();
			world.Boot().Play("wait 2", "tap NewGameButton");
			Assert.Equal("Delete save data?", Sim.Find("NewGameText").GetComponent<Text>().text);
			// Yes deletes the IS_FIRST_BOOT key, shows the first-run letter material and brings
			// MoveGsButton back.
			world.Play("tap YesButton");
			Assert.False(PlayerPrefs.HasKey("IS_FIRST_BOOT"));
			Assert.Equal("letterMat2", Sim.Find("letter1").GetComponent<Renderer>().material.mainTexture.name);
			Assert.True(Sim.Find("MoveGsButton").activeSelf);
		}
	}

	[Fact]
	public void ShareButtonsOpenEscapedAddresses()
	{
		using (var world = new World().Boot())
		{
			world.Play("wait 2", "tap TwitterButton", "tap LineButton");
			// The shared address is percent-escaped, in lowercase hex, inside each query.
			Assert.True(world.Saw("open url: http://twitter.com/intent/tweet?text=https%3a%2f%2fshare.example%2fapp"));
			Assert.True(world.Saw("open url: http://line.naver.jp/R/msg/text/?https%3a%2f%2fshare.example%2fapp"));
		}
	}

	[Fact]
	public void ClearScreenAsksForAReviewAndGoesBackToTheTitle()
	{
		using (var world = new World().Boot())
		{
			// The clear scene is loaded directly and settled before its text and sound are
			// checked.
			Sim.LoadScene("gameClear");
			Shell.Settle();
			Assert.Equal("Rate this game", Sim.Find("HeaderText").GetComponent<Text>().text);
			Assert.True(world.Saw("sound: magic-cure4"));
			world.Play("tap ReviewButton");
			Assert.True(world.Saw("open url: https://play.google.com/store/apps/details?id="));
			world.Play("tap TitleButton");
			Assert.Equal("title", Sim.Scene);
		}
	}
}
