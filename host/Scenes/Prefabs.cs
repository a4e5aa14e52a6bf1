// The prefabs that RoomItemManager and RoomObjManager load (RoomItems/itemN, RoomObjs/objN): RoomItemObjID at each
// root, the scripts and colliders each placing case fetches, and the named children and inner references the scripts use.
using System;
using UnityEngine;

public static partial class Scenes
{
	static partial void Prefabs()
	{
		// Scenery: only the id (items 20, 23 and 24 are never loaded).
		foreach (var n in new[] { 15, 16, 17, 25, 27 }) Prefab("RoomItems/item" + n);
		Prefab("RoomObjs/obj7");
		Prefab("RoomObjs/obj8");

		// Pickups: the room-side manager and the collider that it and the dialog case switch.
		Prefab("RoomItems/item0", r => { r.AddComponent<RoomItem0Manager>(); r.AddComponent<SphereCollider>(); });
		Pickup<RoomItem1Manager>("RoomItems/item1");
		Pickup<RoomItem2Manager>("RoomItems/item2");
		Pickup<RoomItem3Manager>("RoomItems/item3");
		Pickup<RoomItem5Manager>("RoomItems/item5");
		Pickup<RoomItem6Manager>("RoomItems/item6");
		Pickup<RoomItem8Manager>("RoomItems/item8");
		Pickup<RoomItem9Manager>("RoomItems/item9");
		Pickup<RoomItem10Manager>("RoomItems/item10");
		Pickup<RoomItem13Manager>("RoomItems/item13");
		Pickup<RoomItem14Manager>("RoomItems/item14");
		Pickup<RoomItem18Manager>("RoomItems/item18");
		Pickup<RoomItem21Manager>("RoomItems/item21");
		Pickup<RoomItem22Manager>("RoomItems/item22");
		Pickup<RoomItem32Manager>("RoomItems/item32");
		foreach (var n in new[] { 29, 30, 31 }) Pickup<RoomItemCardManager>("RoomItems/item" + n);
		// In the close-up the root collider stays on: a tap on it runs the D manager's combine.
		Pickup<RoomItem11Manager>("RoomItems/item11", r => r.AddComponent<RoomItem11DManager>());
		Pickup<RoomItem12Manager>("RoomItems/item12", r => r.AddComponent<RoomItem12DManager>());

		// The pyramid top: its plate button (child "pilamidTbtn", plateBtn) turns the whole pyramid (to item 27's pose) and its four plates.
		Pickup<RoomItem4Manager>("RoomItems/item4", r =>
		{
			var btn = Build.Solid("pilamidTbtn", r.transform).AddComponent<item4DManager>();
			r.GetComponent<RoomItem4Manager>().plateBtn = btn.gameObject;
			btn.pilamidObj = r;
			btn.plates = new GameObject[4];
			for (int i = 0; i < 4; i++) btn.plates[i] = Build.Obj("plate" + (i + 1), r.transform);
		});

		// The frame: two attach points and the right/wrong part meshes, shared by the room and dialog managers.
		Prefab("RoomItems/item7", r =>
		{
			var room = r.AddComponent<RoomItem7Manager>();
			var dlg = r.AddComponent<RoomItem7DManager>();
			room.point1 = dlg.point1 = Build.Solid("point1", r.transform);
			room.point1.AddComponent<RoomItem7Dpoint1Controller>().roomItem7 = r;
			room.point2 = dlg.point2 = Build.Solid("point2", r.transform);
			room.point2.AddComponent<RoomItem7Dpoint2Controller>().roomItem7 = r;
			room.correct8 = dlg.correct8 = Mesh("correct8", r);
			room.wrong8 = dlg.wrong8 = Mesh("wrong8", r);
			room.correct9 = dlg.correct9 = Mesh("correct9", r);
			room.wrong9 = dlg.wrong9 = Mesh("wrong9", r);
		});

		// The dial box: three dial blocks, each dragged to turn and animated when the code is solved.
		Pickup<RoomItem19Manager>("RoomItems/item19", r =>
		{
			var dlg = r.AddComponent<RoomItem19DManager>();
			r.GetComponent<RoomItem19Manager>().blocks = dlg.blocks = new GameObject[3];
			for (int i = 0; i < 3; i++)
			{
				var block = Build.Solid("block" + (i + 1), r.transform);
				Build.Animator(block, ("isPPcleared", true, 1f));
				var c = block.AddComponent<RoomItem19DblockController>();
				c.blockID = i;
				c.roomItem19DManager = dlg;
				dlg.blocks[i] = block;
			}
		});

		// The ring: a point on it takes it apart in the close-up.
		Pickup<RoomItem26Manager>("RoomItems/item26", r =>
			Build.Solid("ringPoint", r.transform).AddComponent<RoomItem26DpointController>().roomItem26 = r.AddComponent<RoomItem26DManager>());

		// The panel: child item28b is the panel (opens it), item28c the lock (lockParts, slides off).
		Pickup<RoomItem28Manager>("RoomItems/item28", r =>
		{
			var dlg = r.AddComponent<RoomItem28DManager>();
			Build.Solid("item28b", r.transform).AddComponent<RoomItem23DManager>().roomItem28DManager = r;
			dlg.lockParts = Build.Solid("item28c", r.transform);
			dlg.lockParts.AddComponent<RoomItem24DManager>().roomItem28DManager = r;
		});

		// Room objects: plates, screws, printer papers, the wall screw.
		Pickup<MHplateController>("RoomObjs/obj0");
		Pickup<MHplateController>("RoomObjs/obj1");
		Pickup<ScrewController>("RoomObjs/obj2");
		Pickup<ScrewController>("RoomObjs/obj3");
		Pickup<PrinterPaperController>("RoomObjs/obj4");
		// Made mid-play at level 2 with no Start of its own: the collider starts on.
		Pickup<PrinterBPaperController>("RoomObjs/obj5");
		Pickup<WallJscrewController>("RoomObjs/obj6");
	}

	/// <summary>A prefab: a root with RoomItemObjID, completed by the given code each time it is built.</summary>
	static void Prefab(string path, Action<GameObject> build = null)
	{
		Sim.RegisterPrefab(path, () =>
		{
			var root = Build.Obj(path.Substring(path.LastIndexOf('/') + 1));
			root.AddComponent<RoomItemObjID>();
			build?.Invoke(root);
			return root;
		});
	}

	/// <summary>A prefab whose root has the script T and a BoxCollider.</summary>
	static void Pickup<T>(string path, Action<GameObject> more = null) where T : Component
	{
		Prefab(path, r =>
		{
			r.AddComponent<T>();
			r.AddComponent<BoxCollider>();
			more?.Invoke(r);
		});
	}

	static GameObject Mesh(string name, GameObject parent)
	{
		var go = Build.Obj(name, parent.transform);
		go.AddComponent<MeshRenderer>();
		return go;
	}
}
