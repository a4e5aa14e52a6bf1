// The gameMain scene's signal (its key rings and buttons), the telephone, the stage (key box, stone boxes, panel, curtains,
// picture boards, weather buttons), the wall J box, the wall room and the exit with its letter.
// Camera levels: the signal, the telephone, the stage and the exit take the camera in from level 0 themselves; the wall J box
// is reached through the core's WallJSpot; the wall room area (from level 1) takes it to level 2, as the telephone plate does.
using UnityEngine;
using Make = Build;

public partial class GameMainScene
{
	partial void Signal()
	{
		var r = room.transform;

		// The signal (made by the core): it stands up with a swing as a sequence starts; its rings open and its miss plays in
		// clips whose end events release the input.
		var rings = signal.GetComponent<Animator>();
		rings.AddClip("isBtnActive", true, 1f, (0.5f, "playSignalStandSE"));
		for (int i = 1; i <= 3; i++)
		{
			rings.AddClip("isKeyRing" + i + "Opened", true, 1f, (1f, "keyRingOpened"));
			Make.Solid("signalBtn" + i, r, new Vector3(3.9f, 1.6f, 4.3f + 0.1f * i)).AddComponent<SignalBtnManager>().signalBtnNo = i;
		}
		rings.AddClip("isMissed", true, 1f, (1f, "stopMissAnim"));

		// The telephone: its speaker cap is the core's telCap, which holds the knob (item 18); the dial's buttons start hidden.
		var phone = Make.Solid("telephone", r, new Vector3(-3.8f, 1.6f, -0.5f)).AddComponent<TelephoneManager>();
		phone.telBell = Make.Obj("telBell", phone.transform, new Vector3(0, 0.3f, 0));
		phone.telSpeaker = Make.Obj("telSpeaker", phone.transform, new Vector3(-0.1f, 0.2f, -0.2f));
		phone.telSpeakerCap = roomItems.telCap.gameObject;
		GameObject[] sticks = new GameObject[4];
		for (int i = 0; i < 4; i++) sticks[i] = Make.Obj("capStick" + (i + 1), phone.telSpeaker.transform, default(Vector3), new Vector3(30, 45, 0));
		phone.capStick1 = sticks[0]; phone.capStick2 = sticks[1]; phone.capStick3 = sticks[2]; phone.capStick4 = sticks[3];
		var plate = Make.Solid("telephonePlate", r, new Vector3(-3.82f, 1.69f, -0.48f)).AddComponent<TelephonePlateController>();
		plate.telBtns = Make.Obj("telBtns", plate.transform);
		for (int i = 0; i < 10; i++)
			Make.Solid("telBtn" + i, plate.telBtns.transform, new Vector3(0, 0.05f, -0.05f + 0.01f * i)).AddComponent<TelephoneBtnController>().telBtnID = i;
		plate.telBtns.SetActive(false);

		// The stage: the panel (the core's centerPanel, turned as before its flip) holds the key box, the stone boxes and the
		// items in them; the curtains, boards and rope are turned so that their z moves go up and down.
		Make.Solid("stageArea", r, new Vector3(0, 1.6f, -3.4f)).AddComponent<StageAreaController>();
		var stage = roomItems.centerPanel.gameObject.AddComponent<StagePanelManager>();
		stage.transform.localPosition = new Vector3(-0.0039f, 1.228f, -3.306f);
		stage.transform.localEulerAngles = new Vector3(90, 0, 0);
		Make.Solid("stageJbox", stage.transform).AddComponent<StageJboxManager>();
		Make.Solid("stageRedStoneBox", stage.transform, new Vector3(0.15f, 0, 0)).AddComponent<StagePanelJController>().isRedStoneBox = true;
		Make.Solid("stageGreenStoneBox", stage.transform, new Vector3(-0.15f, 0, 0)).AddComponent<StagePanelJController>();
		stage.stageSeat = Make.Obj("stageSeat", r, new Vector3(-0.0036f, 1.898f, -3.056f));
		stage.stageSeatCap = Make.Obj("stageSeatCap", stage.stageSeat.transform, new Vector3(0, 0.05f, 0));
		var down = new Vector3(-90, 0, 0);
		stage.stageCurtains = new GameObject[5];
		for (int i = 0; i < 5; i++)
			stage.stageCurtains[i] = Make.Obj("stageCurtain" + (i + 1), r, new Vector3(i % 2 == 0 ? 0.845f : 1.24f, 1.77f + 0.32f * i, -3.19f), down);
		stage.picBoards = new GameObject[7];
		for (int i = 0; i < 7; i++) stage.picBoards[i] = Make.Obj("picBoard" + (i + 1), r, new Vector3(0, 2.9f, -3.4f), down);
		stage.picBoardRope = Make.Obj("picBoardRope", r, new Vector3(0, 3.2f, -3.4f), down);
		stage.wPanels = new stageWeatherBtnController[3];
		for (int i = 0; i < 3; i++)
			(stage.wPanels[i] = Make.Solid("stageWeatherBtn" + i, r, new Vector3(-0.2f + 0.2f * i, 1.3f, -2.9f), false).AddComponent<stageWeatherBtnController>()).stageWeatherBtnID = i;

		// The wall J box: the plate the screw (obj6) holds, and the core's two doors, which hold the parts (obj7, obj8).
		// The plate's start pose is one that openWalljBox's swing brings to the (97, -90, -90) its Start restores once flag 48 is set.
		Make.Obj("wallJplate", r, new Vector3(-4.03f, 2.4f, 3.46f), new Vector3(271.32f, 121.44f, 240.71f)).AddComponent<WallJplateController>();
		roomObjs.wallJdoorLeft.gameObject.AddComponent<BoxCollider>();
		roomObjs.wallJdoorLeft.gameObject.AddComponent<WallJdoorLeftController>();
		roomObjs.wallJdoorRight.gameObject.AddComponent<BoxCollider>();
		roomObjs.wallJdoorRight.gameObject.AddComponent<WallJdoorRightController>();

		// The wall room behind the bookshelf: the area (turned on by the bookshelf), its door and the door's keyhole.
		Make.Solid("wallRoomArea", r, new Vector3(-3.5f, 1.9f, 5.4f)).AddComponent<WallRoomAreaController>();
		Make.Solid("wallRoomDoor", r, new Vector3(-3.63f, 2.3f, 5.7f)).AddComponent<WallRoomDoorManager>();
		Make.Solid("wallRoomKeyHole", r, new Vector3(-3.4f, 2.3f, 5.65f), false).AddComponent<WallRoomKeyHoleController>();

		// The exit in the floor, and the letter that comes out of it.
		Make.Solid("exitDoorArea", r, new Vector3(3.2f, 0.3f, 3.8f)).AddComponent<ExitDoorAreaController>();
		var exit = Make.Solid("exitDoor", r, new Vector3(3.2f, 0.05f, 3.8f)).AddComponent<ExitDoorManager>();
		exit.letter2 = Make.Solid("letter2", r, new Vector3(3.2f, 0.03f, 3.75f));
		exit.letter2.AddComponent<MeshRenderer>();
		exit.letter2.AddComponent<Letter2Controller>();
	}
}
