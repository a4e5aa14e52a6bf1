using UnityEngine;

/// <summary>
/// Desk drawer 2. Level2DeskPanel2Manager opens it while the camera moves down to level 2; it
/// slides shut when the camera leaves level 2. Flag 84 is 1 while it is open.
/// </summary>
public class Level1DeskDrawer2Manager : MonoBehaviour {

	public GameMainManager gameMainManager;
	public MainCameraManager mainCameraManager;

	private bool isOpen = false;

	void Awake () {
		NotificationCenter.DefaultCenter.AddObserver (this, "initialSetUp");
		NotificationCenter.DefaultCenter.AddObserver (this, "cameraPosLevelChanged");
	}

	private void initialSetUp () {
		// A start at level 2 with the drawer saved open shows it open.
		if (mainCameraManager.checkCameraPosLevel () == 2 && FlagManager.Instance.gimmickFlagNo[84] == 1) {
			drawer2openAnim ();
		} else {
			cameraPosLevelChanged ();
		}
	}

	private void cameraPosLevelChanged () {
		if (mainCameraManager.checkCameraPosLevel () != 2) {
			if (isOpen) {
				isOpen = false;
				gameMainManager.objAnimationOn ();
				iTween.MoveBy (gameObject, iTween.Hash ("x", -0.3f, "time", 0.5f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "drawerAnimFinished", "oncompletetarget", gameObject));
			}
			if (FlagManager.Instance.gimmickFlagNo[84] != 0) {
				FlagManager.Instance.saveGimmickFlag (84, 0);
			}
		}
	}

	public void drawer2openAnim () {
		if (!isOpen) {
			isOpen = true;
			FlagManager.Instance.saveGimmickFlag (84, 1);
			gameMainManager.objAnimationOn ();
			iTween.MoveBy (gameObject, iTween.Hash ("x", 0.3f, "time", 0.5f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "drawerAnimFinished", "oncompletetarget", gameObject));
		}
	}

	private void drawerAnimFinished () {
		gameMainManager.objAnimationOff ();
	}
}
