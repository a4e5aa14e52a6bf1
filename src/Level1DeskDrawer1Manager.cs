using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Desk drawer 1. A tap at camera level 1 moves the camera down into it (level 2) and slides it
/// open; it slides shut when the camera leaves level 2. Flag 83 is 1 while it is open.
/// </summary>
public class Level1DeskDrawer1Manager : MonoBehaviour, IPointerDownHandler, IPointerClickHandler {

	public GameMainManager gameMainManager;
	public MainCameraManager mainCameraManager;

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
			mainCameraManager.setCameraInfo (cPos, cAngles, cFieldOfView, 2);
			mainCameraManager.moveCameraPos (false, 2);
			drawer1openAnim ();
		}
	}

	private void initialSetUp () {
		// A start at level 2 with the drawer saved open shows it open.
		cameraPosLevelChanged ();
		if (mainCameraManager.checkCameraPosLevel () == 2 && FlagManager.Instance.gimmickFlagNo[83] == 1) {
			drawer1openAnim ();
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
			if (FlagManager.Instance.gimmickFlagNo[83] != 0) {
				FlagManager.Instance.saveGimmickFlag (83, 0);
			}
		}
	}

	private void drawer1openAnim () {
		if (!isOpen) {
			isOpen = true;
			FlagManager.Instance.saveGimmickFlag (83, 1);
			gameMainManager.objAnimationOn ();
			iTween.MoveBy (gameObject, iTween.Hash ("x", 0.3f, "time", 0.5f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "drawerAnimFinished", "oncompletetarget", gameObject));
		}
	}

	private void drawerAnimFinished () {
		gameMainManager.objAnimationOff ();
	}

	// The camera view down into the open drawer
	static Vector3 cPos = new Vector3 (-2.548f, 1.61f, 1.427f);
	static Vector3 cAngles = new Vector3 (60f, 270f, 0f);
	static float   cFieldOfView = 60f;
}
