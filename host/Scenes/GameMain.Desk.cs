// The desk: the three drawers that the core makes (deskDrawer1..3, each with its manager; drawers 1 and 3 take taps at
// level 1) and desk panel 2 on the front of drawer 2, where the frame goes. RoomItemManager hangs items 10 and 11 in
// drawer 1, the frame, card 31 and the business card (32) in drawer 2, the knob (18) and item 19 in drawer 3; card 29
// under itself and card 30 on the bookshelf. The managers' fields are wired by Build.WireSingles.
using UnityEngine;
using Make = Build;

public partial class GameMainScene
{
	partial void Desk()
	{
		roomItems.deskDrawer1.gameObject.AddComponent<BoxCollider>();
		roomItems.deskDrawer1.gameObject.AddComponent<Level1DeskDrawer1Manager>();
		roomItems.deskDrawer2.gameObject.AddComponent<Level1DeskDrawer2Manager>();
		roomItems.deskDrawer3.gameObject.AddComponent<BoxCollider>();
		roomItems.deskDrawer3.gameObject.AddComponent<Level1DeskDrawer3Manager>();
		// Where the frame sits once placed (-3.166, 0.598, 1.604), in front of the panel's close-up view.
		Make.Solid("DeskPanel2", roomItems.deskDrawer2, new Vector3(0.234f, 0.108f, 0.154f)).AddComponent<Level2DeskPanel2Manager>();
	}
}
