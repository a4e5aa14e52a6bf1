// The gameMain scene: the core (camera, managers, item bar, close-up) and each area of the room, one file an area (GameMain.*.cs).
using UnityEngine;

public partial class GameMainScene
{
	// The core's parts that the areas hang their objects on or hand to their components.
	public GameObject room;
	public GameObject canvas;
	public MainCameraManager cameraManager;
	public RoomItemManager roomItems;
	public RoomObjManager roomObjs;

	public static void Build()
	{
		var scene = new GameMainScene();
		scene.Core();
		scene.Desk();
		scene.Shelf();
		scene.Hands();
		scene.Printer();
		scene.Signal();
		scene.Overlay();
		// Last, so that its Awake, which sets up the whole room, runs after every other Awake of the scene.
		scene.Main();
		global::Build.WireSingles();
	}

	partial void Core();
	partial void Desk();
	partial void Shelf();
	partial void Hands();
	partial void Printer();
	partial void Signal();
	partial void Overlay();
	partial void Main();
}
