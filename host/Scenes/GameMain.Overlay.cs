// The UI over the room: the hint and menu buttons, the hint dialogs, the play guide's close, the game menu with the
// tutorial dialog, and the clear canvas's button. HintDlgManager, HintDlg1/2Controller, PlayGuideManager and
// TutDialogController have a method named initialSetUp, the start notification's name: none of their objects observes it.
using UnityEngine;
using UnityEngine.UI;
using Make = Build;

public partial class GameMainScene
{
	partial void Overlay()
	{
		var ui = canvas.transform;

		// The hint dialogs (closed at start): dialog 1 offers a video for the hint, dialog 2 shows the stage's pictures.
		var hint = Make.Obj("HintDlg", ui).AddComponent<HintDlgManager>();
		var dlg1 = Make.Image("HintDlg1", hint.transform).gameObject.AddComponent<HintDlg1Controller>();
		dlg1.dlg1Bg = dlg1.GetComponent<Image>();
		dlg1.textDlg = Make.Text("HintDlg1Text", dlg1.transform);
		var yes = Make.Button("HintYesButton", dlg1.transform, dlg1.watchVideo1, -100, -80);
		dlg1.btnDlg1Yes = yes.GetComponent<Image>();
		dlg1.textWatch = Make.Text("HintYesText", yes.transform);
		var no = Make.Button("HintNoButton", dlg1.transform, dlg1.closeDlg1, 100, -80);
		dlg1.btnDlg1No = no.GetComponent<Image>();
		dlg1.textDontwatch = Make.Text("HintNoText", no.transform);

		var dlg2 = Make.Obj("HintDlg2", hint.transform, new Vector3(640, 360, 0)).AddComponent<HintDlg2Controller>();
		dlg2.mainImgBg = Make.Image("HintMainBg", dlg2.transform, 0, 80);
		dlg2.mainBg = dlg2.mainImgBg.gameObject;
		dlg2.mainImg = Make.Image("HintMainImg", dlg2.mainBg.transform, 0, 0);
		dlg2.subImgBg0 = Make.Image("HintSub1Bg", dlg2.transform, 0, -160);
		dlg2.subBg1 = dlg2.subImgBg0.gameObject;
		dlg2.sub1Img0 = Make.Image("HintSub1Img0", dlg2.subBg1.transform, 0, 0);
		dlg2.subImgBg1 = Make.Image("HintSub2Bg", dlg2.transform, 0, -160);
		dlg2.subBg2 = dlg2.subImgBg1.gameObject;
		dlg2.sub2Img0 = Make.Image("HintSub2Img0", dlg2.subBg2.transform, -100, 0);
		dlg2.sub2Img1 = Make.Image("HintSub2Img1", dlg2.subBg2.transform, 100, 0);
		dlg2.subImgBg2 = Make.Image("HintSub3Bg", dlg2.transform, 0, -160);
		dlg2.subBg3 = dlg2.subImgBg2.gameObject;
		dlg2.sub3Img0 = Make.Image("HintSub3Img0", dlg2.subBg3.transform, -200, 0);
		dlg2.sub3Img1 = Make.Image("HintSub3Img1", dlg2.subBg3.transform, 0, 0);
		dlg2.sub3Img2 = Make.Image("HintSub3Img2", dlg2.subBg3.transform, 200, 0);
		dlg2.hintCom = Make.Text("HintComment", dlg2.transform);
		var close2 = Make.Button("HintCloseButton", dlg2.transform, dlg2.closeDlg2, 460, 260);
		dlg2.btnClose = close2.gameObject;
		dlg2.btnCloseImg = close2.GetComponent<Image>();
		dlg1.gameObject.SetActive(false);
		dlg2.gameObject.SetActive(false);
		hint.gameObject.SetActive(false);

		// The game menu (closed at start) and the tutorial dialog that its tutorial button opens.
		var menu = Make.Image("GameMenu", ui).gameObject.AddComponent<GameMenuManager>();
		menu.gmBgImg = menu.GetComponent<Image>();
		menu.btnTutImg = Make.Button("TutorialButton", menu.transform, menu.openTut, 0, 80).GetComponent<Image>();
		menu.btnHomeImg = Make.Button("HomeButton", menu.transform, menu.backToTitle, 0, 0).GetComponent<Image>();
		menu.btnBackImg = Make.Button("MenuBackButton", menu.transform, menu.closeGameMenuDlg, 0, -80).GetComponent<Image>();
		menu.gameObject.SetActive(false);

		var tut = Make.Obj("TutDialog", ui, new Vector3(640, 360, 0)).AddComponent<TutDialogController>();
		tut.tutImg = Make.Image("TutImage", tut.transform, 0, 0);
		tut.btnPre = Make.Button("TutPreButton", tut.transform, tut.pagePre, -480, 0).gameObject;
		tut.btnNext = Make.Button("TutNextButton", tut.transform, tut.pageNext, 480, 0).gameObject;
		tut.btnClose = Make.Button("TutCloseButton", tut.transform, tut.closeTutDlg, 460, 260).GetComponent<Image>();
		tut.gameObject.SetActive(false);

		// The main UI's buttons.
		Make.Button("HintButton", ui, mainUi.openHintDlg, 1100, 680);
		Make.Button("MenuButton", ui, menu.openGameMenuDlg, 1220, 680);

		// The play guide is a full-screen button that closes it.
		playGuide.gameObject.AddComponent<Image>();
		playGuide.gameObject.AddComponent<Button>().onClick.AddListener(playGuide.closePlayGuide);

		// The clear canvas: a full-screen button, clear black until its tap fades it in and loads gameClear.
		var clear = Make.Button("GameClearButton", gameClear.transform, gameClear.changeGameClearBtnAlpha);
		gameClear.gameClearBtn = clear;
		gameClear.gameClearBtnObj = clear.gameObject;
		gameClear.gameClearBtnImage = clear.GetComponent<Image>();
		gameClear.gameClearBtnImage.color = new Color(0f, 0f, 0f, 0f);
	}
}
