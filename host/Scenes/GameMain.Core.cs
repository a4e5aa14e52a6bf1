// The gameMain scene's core: the camera, the managers, the item bar and the close-up, the plain objects that room items
// hang on, and the zoom spots. GameMainManager comes last (Main), so its Awake sets up the room after every other Awake.
//
// The four level-0 views turn about RoomCenter (0, 1.54, 1.25); they are the level-0 views the scripts keep (facing +x,
// -z, -x, +z). A new game starts at level 1 in the exit-door view with the +x view as level 0.
// Zoom spots (ObjController, BoxCollider; "<Area>Spot", under Room):
//   DeskSpot      level 0 -> 1, the desk view (0.1, 1.54, 0.8) of desk panel 2, the printer and the lens hint paper
//   FlowerSpot    level 0 -> 1, the flower view (0.9, 1.8, 0.4) that FlowerManager keeps
//   PyramidSpot   level 0 -> 1, the view (1.08, 1.7, 3.54) of the pyramid and the amida box (pilamidManager, AmidaBoxManager)
//   RingPlateSpot level 0 -> 1, facing the ring plate (pgiimickPlate3)
//   WallJSpot     level 0 -> 1, facing the wall J box (wallJdoorLeft/Right)
//   DeskTopSpot   level 1 -> 2, the desk top (the ball, item 0) in the lens paper's view (LensHintPaperManager)
// No spot for the areas whose own scripts take the camera in from level 0: the bookshelf and the wall room behind it
// (BookShelfManager), the magic hands and their shelf corners (MHManager), the stage and theatre (StageAreaController),
// the signal (SignalObjManager, made here), the telephone (TelephoneManager) and the exit door (ExitDoorAreaController).
using UnityEngine;
using UnityEngine.UI;
using Make = Build;

public partial class GameMainScene
{
	// Made here for the areas to complete (fields they need at startup only).
	public MainUiManager mainUi;
	public ItemDialogManager itemDialog;
	public SignalObjManager signal;
	public PilamidHoleManager pilamidHole;
	public PlayGuideManager playGuide;
	public GameClearCanvasManager gameClear;

	static readonly (Vector3 pos, Vector3 angles, float fov)
		FacingX = (new Vector3(-3.35f, 1.54f, 1.25f), new Vector3(0, 90, 0), 93),
		FacingMinusX = (new Vector3(3.35f, 1.54f, 1.25f), new Vector3(0, 270, 0), 93),
		FacingZ = (new Vector3(0, 1.54f, -2.1f), Vector3.zero, 93),
		DeskView = (new Vector3(0.1f, 1.54f, 0.8f), new Vector3(15, 270, 0), 60);

	partial void Core()
	{
		Sim.RegisterPrefab("UI/ItemBox/Button-ItemBox", () =>
		{
			var box = Make.Image("Button-ItemBox", null, 0, 0).gameObject.AddComponent<ItemBoxController>();
			box.itemImage = Make.Image("ItemImage", box.transform, 0, 0);
			return box.gameObject;
		});
		room = Make.Obj("Room");

		var camera = Make.Obj("MainCamera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		cameraManager = camera.AddComponent<MainCameraManager>();
		cameraManager.mainCamera = camera.GetComponent<Camera>();
		cameraManager.roomCenter = Make.Obj("RoomCenter", null, new Vector3(0, 1.54f, 1.25f));

		Make.Obj("FlagManager").AddComponent<FlagManager>();
		Make.Obj("EscapeItems").AddComponent<EscapeItems>();
		var dialogCamera = Make.Obj("ItemDialogCamera", null, new Vector3(0, 0.04f, 0)).AddComponent<Camera>();

		// The UI: the item bar (ItemBoxesManager is its content), the close-up dialog and the guide; MainUiManager on the root.
		canvas = Make.Obj("Canvas");
		var ui = canvas.transform;
		mainUi = canvas.AddComponent<MainUiManager>();
		var itemArea = Make.Image("ItemArea", ui, 640, 60);
		itemArea.gameObject.AddComponent<ItemManager>();
		var scrollView = Make.Image("ItemScrollView", itemArea.transform, 0, 0);
		scrollView.gameObject.AddComponent<ItemScrollViewController>();
		Make.Obj("ItemBoxes", scrollView.transform).AddComponent<ItemBoxesManager>();

		itemDialog = Make.Image("ItemDialog", ui).gameObject.AddComponent<ItemDialogManager>();
		itemDialog.gameObject.SetActive(false);
		itemDialog.itemDialogCamera = dialogCamera.gameObject;
		itemDialog.itemNameStr = Make.Text("ItemName", itemDialog.transform);
		var close = Make.Button("CloseButton", itemDialog.transform, itemDialog.closeItemDlg, 1100, 620);
		itemDialog.itemDlgCloseBtn = close.GetComponent<Image>();
		itemDialog.itemDlgCloseBtnText = Make.Text("CloseText", close.transform);

		playGuide = Make.Obj("PlayGuide", ui).AddComponent<PlayGuideManager>();
		playGuide.guideText = Make.Text("GuideText", playGuide.transform);
		playGuide.guideArrowImg = Make.Image("GuideArrow", playGuide.transform);
		playGuide.guideArrow = playGuide.guideArrowImg.gameObject;
		playGuide.guideArrowImg2 = Make.Image("GuideArrow2", playGuide.transform);
		playGuide.guideArrow2 = playGuide.guideArrowImg2.gameObject;
		playGuide.guideHandImg = Make.Image("GuideHand", playGuide.transform);
		playGuide.guideHand = playGuide.guideHandImg.gameObject;
		Make.Animator(playGuide.guideHand);

		mainUi.mainBlackBg = Make.Image("BlackCover", ui);
		mainUi.mainBlackBgObj = mainUi.mainBlackBg.gameObject;
		gameClear = Make.Obj("GameClearCanvas").AddComponent<GameClearCanvasManager>();

		// The room: the items' managers and the plain objects they hang items on, placed where the items' coordinates put them.
		var r = room.transform;
		roomItems = Make.Obj("RoomItemManager", r).AddComponent<RoomItemManager>();
		roomItems.itemDialogCamera = dialogCamera;
		roomItems.itemDlgCamera = dialogCamera.gameObject;
		roomItems.pgiimickPlate3 = Make.Obj("pgiimickPlate3", r, new Vector3(2.686f, 2.128f, 5.39f)).transform;
		roomItems.deskDrawer1 = Make.Obj("deskDrawer1", r, new Vector3(-3.4f, 0.78f, 1.45f)).transform;
		roomItems.deskDrawer2 = Make.Obj("deskDrawer2", r, new Vector3(-3.4f, 0.49f, 1.45f)).transform;
		roomItems.deskDrawer3 = Make.Obj("deskDrawer3", r, new Vector3(-3.4f, 0.26f, 1.45f)).transform;
		// Turned as the model is, so that PilamidHoleManager's rise along its z goes up.
		roomItems.pilamidBaseParts = Make.Obj("pilamidBaseParts", r, new Vector3(1.4f, 1.0f, 5.09f), new Vector3(-90, 0, 0)).transform;
		roomItems.figBox4btm = Make.Obj("figBox4btm", r, new Vector3(-3.388f, 2.0f, -2.48f)).transform;
		roomItems.boxR = Make.Obj("boxR", r, new Vector3(-3.37f, 1.3f, -2.47f)).transform;
		roomItems.telCap = Make.Obj("telCap", r, new Vector3(-3.93f, 1.8f, -0.72f)).transform;
		roomItems.boxLeft = Make.Obj("boxLeft", r, new Vector3(3.37f, 1.36f, -2.44f)).transform;
		roomItems.flowerSmallStand = Make.Obj("flowerSmallStand", r, new Vector3(3.46f, 1.37f, 0.64f)).transform;
		roomItems.centerPanel = Make.Obj("centerPanel", r, new Vector3(0, 1.2f, -3.13f)).transform;
		roomItems.bookShelf = Make.Obj("bookShelf", r, new Vector3(-1.87f, 1.4f, 4.95f)).transform;
		roomObjs = Make.Obj("RoomObjManager", r).AddComponent<RoomObjManager>();
		roomObjs.wallJdoorLeft = Make.Obj("wallJdoorLeft", r, new Vector3(-4.03f, 2.11f, 3.40f)).transform;
		roomObjs.wallJdoorRight = Make.Obj("wallJdoorRight", r, new Vector3(-4.03f, 2.11f, 3.52f)).transform;

		// The keys' signal (RoomItem1-3Manager call getKey; its Start lights a plate) and the pyramid hole that raises pilamidBaseParts.
		signal = Make.Solid("Signal", r, new Vector3(3.95f, 1.9f, 4.5f)).AddComponent<SignalObjManager>();
		Make.Animator(signal.gameObject);
		signal.signalPlate1 = Make.Obj("signalPlate1", signal.transform);
		signal.signalPlate2 = Make.Obj("signalPlate2", signal.transform);
		signal.signalPlate3 = Make.Obj("signalPlate3", signal.transform);
		// Shown only while a sequence waits for input (activateSignalGimmick).
		foreach (var p in new[] { signal.signalPlate1, signal.signalPlate2, signal.signalPlate3 }) p.SetActive(false);
		pilamidHole = Make.Solid("PilamidHole", r, new Vector3(1.4f, 1.03f, 5.07f), false).AddComponent<PilamidHoleManager>();
		pilamidHole.pilamidBaseParts = roomItems.pilamidBaseParts.gameObject;

		Spot("DeskSpot", new Vector3(-3.4f, 0.9f, 1.0f), 0, FacingMinusX, DeskView);
		Spot("FlowerSpot", new Vector3(3.46f, 1.6f, 0.64f), 0, FacingX, (new Vector3(0.9f, 1.8f, 0.4f), new Vector3(15, 90, 0), 60));
		Spot("PyramidSpot", new Vector3(1.2f, 1.3f, 5.09f), 0, FacingZ, (new Vector3(1.08f, 1.7f, 3.54f), new Vector3(20, 0, 0), 60));
		Spot("RingPlateSpot", new Vector3(2.686f, 2.128f, 5.3f), 0, FacingZ, (new Vector3(2.686f, 2.128f, 4.2f), Vector3.zero, 60));
		Spot("WallJSpot", new Vector3(-4.0f, 2.3f, 3.46f), 0, FacingMinusX, (new Vector3(-2.9f, 2.3f, 3.46f), new Vector3(0, 270, 0), 60));
		Spot("DeskTopSpot", new Vector3(-3.5f, 1.2f, 0.5f), 1, DeskView, (new Vector3(-2.861f, 1.827f, 0.7095f), new Vector3(50, 270, 0), 40));
	}

	/// <summary>A zoom spot at its level: its tap keeps the back view in that level's slot and moves in to the view one level deeper.</summary>
	void Spot(string name, Vector3 at, int level, (Vector3 pos, Vector3 angles, float fov) back, (Vector3 pos, Vector3 angles, float fov) view)
	{
		var spot = Make.Solid(name, room.transform, at).AddComponent<ObjController>();
		spot.myCameraPosLevel = level;
		(spot.cSBPos, spot.cSBAngles, spot.cSBFieldOfView) = back;
		(spot.cPos, spot.cAngles, spot.cFieldOfView) = view;
	}

	partial void Main()
	{
		Make.Obj("GameMainManager").AddComponent<GameMainManager>().itemDialog = itemDialog.gameObject;
	}
}
