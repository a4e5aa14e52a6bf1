// The gameMain scene's printer, picture-frame theatre, pyramid and ring plate (the managers they call are wired by WireSingles).
//   Printer (desk view): level 1 zooms in; doors, roof (to level 3 and back) and lever at level 2, the body at level 3.
//   Theatre (stage wall): driven by StagePanelManager; its parts hang on a still object, as they keep world positions.
//   Pyramid (PyramidSpot's view): level 1 zooms in; keyhole and the core's PilamidHole at level 2.
//   Ring plate (RingPlateSpot's view, level 1): the core's pgiimickPlate3 takes item 27; each ring is dragged round it.
using UnityEngine;
using Make = Build;

public partial class GameMainScene
{
	partial void Printer()
	{
		var r = room.transform;

		// The printer: the parts are children of the body that shakes; door and lever poses as their scripts restore them.
		var printer = Make.Solid("Printer", r, new Vector3(-3.75f, 1.2f, 1.48f)).AddComponent<PrinterManager>().transform;
		var doors = Make.Solid("PrinterDoor", printer, new Vector3(0.15f, -0.1f, 0)).AddComponent<PrinterDoorController>();
		doors.printerDoorLeft = Make.Obj("PrinterDoorLeft", printer, new Vector3(0.15f, -0.1f, 0.1f), new Vector3(-90, 0, 0));
		doors.printerDoorRight = Make.Obj("PrinterDoorRight", printer, new Vector3(0.15f, -0.1f, -0.1f), new Vector3(-90, 0, 0));
		Make.Solid("PrinterRoof", printer, new Vector3(0.1f, 0.12f, 0)).AddComponent<PrinterFrontRoofController>();
		Make.Solid("PrinterBody", printer, new Vector3(0, 0.05f, 0)).AddComponent<PrinterBodyController>();
		Make.Solid("PrinterLever", printer, new Vector3(0.1f, 0, 0.2f), true, new Vector3(-90, 90, -90)).AddComponent<PrinterLeverController>();

		// The theatre: five backgrounds (angle 0 is weather 0), three waves, the ship, the squid and its arms, the island,
		// and the chest with its lid (item 22, placed by RoomItemManager, rises out of it). The island and the chest drift
		// in 0.19 a right answer, seven times, to where their Start puts them once solved.
		var frame = Make.Obj("PicFrame", r, new Vector3(0, 1.9f, -3.55f)).AddComponent<PicFrameController>();
		var f = frame.transform;
		frame.pBg = new GameObject[5];
		for (int i = 0; i < 5; i++) frame.pBg[i] = Make.Obj("pBg" + i, f, new Vector3(0, 0.3f, 0.05f * i));
		frame.pWaveController = new PwaveController[3];
		for (int i = 0; i < 3; i++)
		{
			frame.pWaveController[i] = Make.Obj("pWave" + (i + 1), f, new Vector3(0, -0.1f + 0.05f * i, 0.02f * i), new Vector3(-90, 0, 0)).AddComponent<PwaveController>();
			frame.pWaveController[i].pWaveID = i + 1;
		}
		Make.Obj("pShip", f, new Vector3(-0.2f, 0, 0.03f), new Vector3(-90, 0, 0)).AddComponent<PshipController>();
		var ika = Make.Obj("pIka", f, new Vector3(-0.2f, -0.8f, 0.04f), new Vector3(-90, 0, 0)).AddComponent<PikaController>();
		ika.ikaLeft = Make.Obj("pIkaLeft", f, new Vector3(-0.3f, -0.8f, 0.04f), new Vector3(-90, 0, 0));
		ika.ikaRight = Make.Obj("pIkaRight", f, new Vector3(-0.1f, -0.8f, 0.04f), new Vector3(-90, 0, 0));
		Make.Obj("pIsland", f, new Vector3(1.34227741f, 0.005031f, 0.023841f)).AddComponent<PislandController>();
		var chest = Make.Obj("pTreasureBox", f, new Vector3(1.34171081f, 0.210611f, 0.032372f)).AddComponent<pTreasureBoxController>();
		chest.tBoxCap = Make.Obj("pTreasureBoxCap", chest.transform, new Vector3(0.0077178f, 0.03653f, -0.01f));

		// The pyramid's stand (the level-1 tap) and its keyhole.
		Make.Solid("Pilamid", r, new Vector3(1.4f, 1.0f, 5.2f)).AddComponent<pilamidManager>();
		Make.Solid("PilamidKeyHole", r, new Vector3(1.4f, 1.06f, 5.06f)).AddComponent<pilamidKeyHoleManager>();

		// The ring plate. A ring turns about its own y, flat on the wall; its pivot is where a finger grips it (the host's
		// drags start at an object's point), up and right of the plate's centre for the outer ring 0, down and right for ring 1.
		// Start poses that the solving turns (plate +180 x; ring 0 answer 180 then +180 z; ring 1 answer -90 then +180 y) bring to
		// the (180, 0, 90) that initialSetUp restores once flag 9 is set, so a solved plate looks the same after a restart.
		var plate3 = roomItems.pgiimickPlate3.gameObject;
		plate3.transform.localEulerAngles = new Vector3(0, 0, -90);
		plate3.AddComponent<BoxCollider>();
		var plate = plate3.AddComponent<pgimmickPlate3Manager>();
		plate.pPlateManager = new pgimmickPlateManager[2];
		for (int i = 0; i < 2; i++)
		{
			var grip = i == 0 ? new Vector3(0.12f, 0.06f, -0.01f) : new Vector3(0.08f, -0.04f, -0.01f);
			var ring = Make.Solid("pgimmickPlate" + (i + 1), r, plate3.transform.position + grip, true, i == 0 ? new Vector3(0, 0, -90) : new Vector3(-90, 90, 0)).AddComponent<pgimmickPlateManager>();
			ring.ringNo = i;
			ring.plate3 = plate3;
			ring.pManager = plate;
			ring.plateAnimTime = i == 0 ? 1f : 0.9f;
			plate.pPlateManager[i] = ring;
		}
	}
}
