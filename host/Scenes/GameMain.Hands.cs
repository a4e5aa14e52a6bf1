// The gameMain scene's magic hands (two cabinets on the -z wall, left at x 2.3 and right at x -2.3), the flower and its
// levers (x 3.4), and the lens hint on the desk (x -3.4). The plates and screws are RoomObjs prefabs that RoomObjManager
// places; the gear (17), the lever (21), the magnifying glass (25) and the ring (26) are RoomItems prefabs.
// Every collider starts off: each script's start-up notification sets it for the camera level.
using UnityEngine;
using Make = Build;

public partial class GameMainScene
{
	partial void Hands()
	{
		var r = room.transform;
		var left = Hand(true, 2.3f);
		var right = Hand(false, -2.3f);
		Make.Animator(left.mhArm).gameObject.AddComponent<MHleftArmManager>();
		Make.Animator(right.mhArm).gameObject.AddComponent<MHrightArmManager>();

		// The right hand's shaft slot: a tap zooms in, item 10 there fits the shaft (a separate object, shown once it is in).
		var shaft = Make.Solid("mhRightShaftSlot", r, new Vector3(-2.2f, 1.6f, -2.45f), false).AddComponent<MHrightShaftController>();
		shaft.mhRightShaft = Make.Obj("mhRightShaft", r, new Vector3(-2.2f, 1.6f, -2.45f));
		shaft.mhManager = right;

		// The flower: its levers 1 and 2, and lever 0 on flowerSmallStand, the object the placed lever (21) hangs on, so that
		// it turns with it. Levers 1 and 2 come first: a wrong order before the small lever is in turns back slots 0 and 1.
		var flower = Make.Solid("flower", r, new Vector3(3.4f, 1.5f, 1.2f), false).AddComponent<FlowerManager>();
		Make.Animator(flower.gameObject);
		flower.flowerLevel3 = Make.Solid("flowerLevel3", r, new Vector3(3.55f, 1.7f, 1.3f), false);
		flower.flowerLevel3.AddComponent<FlowerLevel3Controller>();
		var stand = roomItems.flowerSmallStand.gameObject;
		stand.AddComponent<BoxCollider>().enabled = false;
		flower.flowerLeverController = new[] { Lever(Make.Solid("flowerLever1", r, new Vector3(3.46f, 1.37f, 0.84f), false), 1),
			Lever(Make.Solid("flowerLever2", r, new Vector3(3.46f, 1.37f, 1.04f), false), 2), Lever(stand, 0) };
		Make.Solid("flowerSmallLeverStand", r, new Vector3(3.46f, 1.3f, 0.64f), false).AddComponent<FlowerSmallLeverStandController>();
		Make.Solid("flowerHint", r, new Vector3(3.4f, 2.5f, -1.9f), false).AddComponent<FlowerHintController>();

		// The lens hint: the paper (turned over once the glass is on the string) and the string.
		var paper = Make.Solid("lensHintPaper", r, new Vector3(-3.42f, 1.0f, 0.71f), false);
		paper.AddComponent<LensHintPaperManager>();
		Make.Solid("lensHintString", r, new Vector3(-3.42f, 1.3f, 0.71f), false).AddComponent<LensHintStringManager>().lensHintPaper = paper;
	}

	/// <summary>One magic hand: the cabinet (MHManager, the level-0 spot), its arm and gears, its two buttons and its gear slot.</summary>
	MHManager Hand(bool isLeft, float x)
	{
		var r = room.transform;
		string side = isLeft ? "mhLeft" : "mhRight";
		var hand = Make.Solid(isLeft ? "MHleft" : "MHright", r, new Vector3(x, 1.3f, -2.5f), false).AddComponent<MHManager>();
		hand.isLeft = isLeft;
		hand.mhArm = Make.Obj(side + "Arm", hand.transform, new Vector3(0, 0.3f, 0.1f));
		hand.mhGear1 = Make.Obj(side + "Gear1", hand.transform, new Vector3(0.1f, -0.1f, 0));
		hand.mhGear2 = Make.Obj(side + "Gear2", hand.transform, new Vector3(-0.1f, -0.1f, 0));
		hand.shelfShutterController = Sim.Find(isLeft ? "ShelfShutterLeft" : "ShelfShutterRight").GetComponent<ShelfShutterController>();
		foreach (var up in new[] { true, false })
		{
			var button = Make.Solid(side + (up ? "BtnUp" : "BtnDown"), r, new Vector3(x, up ? 0.95f : 0.85f, -2.45f), false).AddComponent<MHBtnController>();
			button.magicHand = hand.gameObject;
			button.isMHleft = isLeft;
			button.isMHbtnUp = up;
		}
		Make.Solid(side + "GearSet", r, new Vector3(x, 1.2555f, -2.49f), false).AddComponent<MHgearSetController>().isMHleft = isLeft;
		return hand;
	}

	static FlowerLeverController Lever(GameObject go, int id)
	{
		var lever = go.AddComponent<FlowerLeverController>();
		lever.leverID = id;
		return lever;
	}
}
