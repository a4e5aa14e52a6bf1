using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Desk drawer 3, locked until the drawer knob (item 18) is used on it at camera level 1, which
/// saves flag 56 and shows the knob on it. Then a tap at level 1 moves the camera down into it
/// (level 2) and slides it open; it slides shut when the camera leaves level 2. Flag 85 is 1
/// while it is open.
/// </summary>
public class Level1DeskDrawer3Manager : MonoBehaviour, IPointerDownHandler, IPointerClickHandler {

	public GameMainManager gameMainManager;
	public MainCameraManager mainCameraManager;
	public ItemManager itemManager;
	public RoomItemManager roomItemManager;

	private bool isSwipable = false;
	private bool isOpen = false;

	void Awake () {
		NotificationCenter.DefaultCenter.AddObserver (this, "initialSetUp");
		NotificationCenter.DefaultCenter.AddObserver (this, "cameraPosLevelChanged");
	}

	public void OnPointerDown (PointerEventData _eventData) {
		gameMainManager.checkSelectedObj (isSwipable);
	}

	public void OnPointerClick (PointerEventData _eventData) {
		if (gameMainManager.checkGameStatus () && mainCameraManager.checkCameraPosLevel () == 1) {
			if (FlagManager.Instance.gimmickFlagNo[56] > 0) {
				mainCameraManager.setCameraInfo (cPos, cAngles, cFieldOfView, 2);
				mainCameraManager.moveCameraPos (false, 2);
				drawer3openAnim ();
			} else if (itemManager.itemUse (18)) {
				// The flag is saved first: the room copy of the knob is placed on the drawer by it.
				FlagManager.Instance.saveGimmickFlag (56, 1);
				roomItemManager.setRoomItem (18, false);
				SoundController.Instance.PlaySE ("go-piece1");
			}
		}
	}

	private void initialSetUp () {
		// A start at level 2 with the drawer saved open shows it open.
		cameraPosLevelChanged ();
		if (mainCameraManager.checkCameraPosLevel () == 2 && FlagManager.Instance.gimmickFlagNo[85] == 1) {
			drawer3openAnim ();
		}
	}

	private void cameraPosLevelChanged () {
		GetComponent<Collider> ().enabled = mainCameraManager.checkCameraPosLevel () == 1;
		if (mainCameraManager.checkCameraPosLevel () != 2) {
			if (isOpen) {
				isOpen = false;
				gameMainManager.objAnimationOn ();
				iTween.MoveBy (gameObject, iTween.Hash ("x", -0.3f, "time", 0.5f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "drawerAnimFinished", "oncompletetarget", gameObject));
			}
			if (FlagManager.Instance.gimmickFlagNo[85] != 0) {
				FlagManager.Instance.saveGimmickFlag (85, 0);
			}
		}
	}

	private void drawer3openAnim () {
		if (!isOpen) {
			isOpen = true;
			FlagManager.Instance.saveGimmickFlag (85, 1);
			gameMainManager.objAnimationOn ();
			iTween.MoveBy (gameObject, iTween.Hash ("x", 0.3f, "time", 0.5f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "drawerAnimFinished", "oncompletetarget", gameObject));
		}
	}

	private void drawerAnimFinished () {
		gameMainManager.objAnimationOff ();
	}

	// The camera view down into the open drawer
	static Vector3 cPos = new Vector3 (-2.548f, 1.09f, 1.427f);
	static Vector3 cAngles = new Vector3 (60f, 270f, 0f);
	static float   cFieldOfView = 60f;
}
