// The gameMain scene's shelf area: the bookshelf and its four blocks, the amida box, the shelf corners and shutters on
// the back wall (left +x, right -x, seen from the magic hands' views facing -z), the left and right shelf boxes and the
// figure boxes. Tiers 1 and 2 are left, 4 and 5 right (the boxes sit at 1 and 4, the figure boxes at 2 and 5; corner 5
// holds frame3). No tier has ID 0: a swipe back resets flag 40 to 0. Colliders start off unless only ever switched off.
using UnityEngine;
using Make = Build;

public partial class GameMainScene
{
	partial void Shelf()
	{
		var r = room.transform;
		Vector3 minusY = new Vector3(-90, 0, 0), behind = new Vector3(0, 180, 0);

		// The bookshelf (RoomItemManager.bookShelf, card 30's parent): made by the core before its blocks, so it hears
		// initialSetUp first and the blocks then place themselves against a cleared shelf's new x. Blocks in rows, unturned.
		var shelf = roomItems.bookShelf;
		shelf.position = new Vector3(-2.663164f, 1.4f, 4.95f);
		shelf.gameObject.AddComponent<BoxCollider>().enabled = false;
		var bookShelf = shelf.gameObject.AddComponent<BookShelfManager>();
		bookShelf.bookShelfLeft = Make.Solid("bookShelfLeft", shelf, new Vector3(-1.05f, 0.4f, 0));
		for (int i = 0; i < 4; i++)
		{
			var block = Make.Solid("BookBlock" + i, shelf, new Vector3(0.73f, 0.8f - 0.4f * i, -0.05f), false).AddComponent<BookBlockController>();
			block.bookShelfManager = bookShelf;
			block.myBlockID = i;
		}

		// The amida box, its cap before its hole (the cap's initialSetUp opens the hole, whose own then sets it by level).
		var amida = Make.Solid("AmidaBox", r, new Vector3(0.95f, 1.45f, 5.09f), false).AddComponent<AmidaBoxManager>();
		Make.Animator(amida.gameObject, ("amidaCapOpen", true, 0.8f), ("amidaBallIn", true, 1f));
		var cap = Make.Solid("AmidaBoxCap", amida.transform, new Vector3(0, 0.17f, 0), false).AddComponent<AmidaBoxCapManager>();
		cap.amidaBoxManager = amida;
		amida.amidaBoxHoleManager = Make.Solid("AmidaBoxHole", amida.transform, new Vector3(0, 0.15f, 0), false).AddComponent<AmidaBoxHoleManager>();
		amida.amidaBoxHoleManager.amidaBoxManager = amida;

		// The tiers, each zooming from the hands' level-1 view of its side; the shutters over each side.
		foreach (var (id, left, y) in new[] { (1, true, 1.36f), (2, true, 2.0f), (4, false, 1.34f), (5, false, 2.0f) })
		{
			float x = left ? 3.37f : -3.37f;
			var corner = Make.Solid("ShelfCorner" + id, r, new Vector3(x, y, -2.3f), false).AddComponent<ShelfCornerController>();
			corner.shelfCornerID = id;
			corner.isLeft = left;
			(corner.cPos, corner.cAngles, corner.cFieldOfView) = (new Vector3(x, y + 0.1f, -1.7f), behind, 60);
			(corner.cSBPos, corner.cSBAngles, corner.cSBFieldOfView) = (new Vector3(left ? 2.26f : -2.26f, 1.33f, -0.84f), behind, 60);
		}
		foreach (var left in new[] { true, false })
		{
			var shutter = Make.Obj(left ? "ShelfShutterLeft" : "ShelfShutterRight", r, new Vector3(left ? 3.37f : -3.37f, 1.7f, -2.2f));
			Make.Animator(shutter, ("isShutterUp", true, 1f), ("isShutterUp", false, 1f));
			shutter.AddComponent<ShelfShutterController>().isLeft = left;
		}

		// The left box (RoomItemManager.boxLeft, the lever's parent), turned so that its -y comes out of the shelf.
		var boxLeft = roomItems.boxLeft;
		boxLeft.eulerAngles = minusY;
		boxLeft.gameObject.AddComponent<BoxCollider>().enabled = false;
		var leftBox = boxLeft.gameObject.AddComponent<BoxLeftManager>();
		leftBox.boxLcap = Make.Obj("boxLcap", boxLeft, new Vector3(0, 0, 0.1f));
		leftBox.shelfCornerID = 1;
		Make.Solid("BoxLeftKeyHole", boxLeft, new Vector3(0, -0.12f, 0), false).AddComponent<BoxleftKeyHoleController>();

		// The right box (RoomItemManager.boxR, the shield panel's parent) and its four panels of four faces each.
		var boxR = roomItems.boxR;
		boxR.eulerAngles = minusY;
		boxR.gameObject.AddComponent<BoxCollider>().enabled = false;
		var rightBox = boxR.gameObject.AddComponent<BoxRManager>();
		rightBox.boxRcap = Make.Obj("boxRcap", boxR, new Vector3(0, 0, 0.1f));
		rightBox.shelfCornerID = 4;
		Vector3[] slots = { new Vector3(0, 0, 0.02f), new Vector3(0, -0.02f, 0), new Vector3(0, 0, -0.02f), new Vector3(0, 0.02f, 0) };
		for (int i = 0; i < 4; i++)
		{
			var panel = Make.Solid("BoxRpanel" + i, boxR, new Vector3(-0.09f + 0.06f * i, -0.12f, 0), false).AddComponent<BoxRpanelController>();
			panel.boxRmanager = rightBox;
			panel.boxRpanelID = i;
			panel.boxRpanels = new GameObject[4];
			for (int f = 0; f < 4; f++)
				panel.boxRpanels[f] = Make.Obj("face" + f, panel.transform, slots[f]);
		}

		// The figure boxes of tiers 2 and 5, four each; frame3 lies on figBox4btm under those of tier 5.
		foreach (var (id, left) in new[] { (2, true), (5, false) })
		{
			var fig = Make.Solid("FigBox" + id, r, new Vector3(left ? 3.37f : -3.37f, 2.05f, -2.4f), false).AddComponent<FigBoxManager>();
			fig.shelfCornerID = id;
			fig.isLeft = left;
			fig.figBoxes = new GameObject[4];
			for (int i = 0; i < 4; i++) fig.figBoxes[i] = Make.Obj("figBox" + id + "_" + i, fig.transform, new Vector3(0, 0.02f * i, 0.03f * i));
		}
	}
}
