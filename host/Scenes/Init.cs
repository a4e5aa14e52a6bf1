// The scenes "init" (the banner and the sound service, kept across loads), "title" and "gameClear".
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>The sound effects that the scripts play by name.</summary>
	static readonly string[] SoundEffects = {
		"attache-case-open1", "billiard-pocket1", "cancel3", "cup-put1", "decision8", "door-close2", "door-open1", "go-piece1",
		"itemgetsea", "key-in1", "magic-cure4", "pon", "punch-swing1", "rice-cooker-open1", "stove-burner-stop1" };

	static partial void Init()
	{
		Build.Obj("Admob").AddComponent<AdmobController>();
		var sound = Build.Obj("SoundController").AddComponent<SoundController>();
		sound.SE = System.Array.ConvertAll(SoundEffects, Build.Clip);
		Build.Obj("InitManager").AddComponent<InitManager>();
	}

	/// <summary>
	/// Builds the title screen: one canvas, with a TitleManager whose fields get every image,
	/// button and dialog, each kept both as its widget and as its GameObject, and whose handlers
	/// are the buttons' click actions.
	/// </summary>
	static partial void Title()
	{
		var canvas = Build.Obj("Canvas").transform;
		var title = Build.Obj("TitleManager").AddComponent<TitleManager>();
		// SnsController sits on the TitleManager's own object so that the GetComponent below finds
		// it; the Line and Twitter buttons call its methods, not the TitleManager's.
		title.gameObject.AddComponent<SnsController>();
		title.titleImg = Build.Image("TitleImage", canvas);
		title.titleImgObj = title.titleImg.gameObject;
		title.titleLogoImg = Build.Image("TitleLogo", canvas);
		title.titleLogoObj = title.titleLogoImg.gameObject;
		var sns = title.GetComponent<SnsController>();
		title.startBtn = Build.Button("StartButton", canvas, title.gameStart, 640, 300);
		title.startBtnObj = title.startBtn.gameObject;
		title.newgameBtn = Build.Button("NewGameButton", canvas, title.openNewGameDlg, 640, 220);
		title.newgameBtnObj = title.newgameBtn.gameObject;
		title.lineBtn = Build.Button("LineButton", canvas, sns.LineBtn, 560, 120);
		title.lineBtnObj = title.lineBtn.gameObject;
		title.twitterBtn = Build.Button("TwitterButton", canvas, sns.TweetBtn, 720, 120);
		title.TwitterBtnObj = title.twitterBtn.gameObject;
		// letter1 is built outside the canvas, with a MeshRenderer, so it is a scene object and
		// not a UI image.
		title.letter1 = Build.Obj("letter1");
		title.letter1.AddComponent<MeshRenderer>();
		title.blackBgImg = Build.Image("BlackBg", canvas);
		title.blackBgObj = title.blackBgImg.gameObject;
		title.moveGsBtn = Build.Button("MoveGsButton", canvas, title.moveToGameMain, 1100, 80);
		title.moveGsBtnObj = title.moveGsBtn.gameObject;
		// The dialog's Yes and No buttons are its children; ngDlgYes and ngDlgNo keep the Text
		// labels made under each button, not the buttons. Yes runs newGameStart and No runs
		// closeNewGameDlg.
		title.newGameDlg = Build.Image("NewGameDialog", canvas).gameObject;
		title.ngDlgText = Build.Text("NewGameText", title.newGameDlg.transform);
		title.ngDlgYes = Build.Text("YesText", Build.Button("YesButton", title.newGameDlg.transform, title.newGameStart, 560, 300).transform);
		title.ngDlgNo = Build.Text("NoText", Build.Button("NoButton", title.newGameDlg.transform, title.closeNewGameDlg, 720, 300).transform);
		title.blackBgImg2 = Build.Image("BlackBg2", canvas);
		title.blackBg2Obj = title.blackBgImg2.gameObject;
		// The title plays its button sound through its own AudioSource, with the "decision8" clip
		// built here.
		title.audioSE = title.gameObject.AddComponent<AudioSource>();
		title.btnSE = Build.Clip("decision8");
	}

	/// <summary>
	/// Builds the clear screen: a clear sound, a review dialog whose two buttons run toReview and
	/// returnToTitle, and a black background.
	/// </summary>
	static partial void GameClear()
	{
		var canvas = Build.Obj("Canvas").transform;
		var clear = Build.Obj("GameClearManager").AddComponent<GameClearManager>();
		clear.audioSE = clear.gameObject.AddComponent<AudioSource>();
		clear.clearSE = Build.Clip("magic-cure4");
		clear.reviewDlg = Build.Obj("ReviewDialog", canvas);
		clear.dlgBg = Build.Image("DialogBg", clear.reviewDlg.transform);
		clear.dlgHeaderText = Build.Text("HeaderText", clear.reviewDlg.transform);
		clear.dlgText = Build.Text("DialogText", clear.reviewDlg.transform);
		var yes = Build.Button("ReviewButton", clear.reviewDlg.transform, clear.toReview, 560, 200);
		// The bar keeps each button's Image as its background and the Text made under it as its
		// label.
		clear.btnReviewBg = yes.GetComponent<Image>();
		clear.dlgBtnYesText = Build.Text("ReviewText", yes.transform);
		var no = Build.Button("TitleButton", clear.reviewDlg.transform, clear.returnToTitle, 720, 200);
		clear.btnCloseBg = no.GetComponent<Image>();
		clear.dlgBtnNoText = Build.Text("TitleText", no.transform);
		// BlackBg is made after the dialog on the same canvas, so it is the later sibling and
		// draws over the dialog while both are active.
		clear.blackBG = Build.Image("BlackBg", canvas);
		clear.blackBGObj = clear.blackBG.gameObject;
	}
}
