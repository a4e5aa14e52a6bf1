/*
 * Runs a flower puzzle object: a tap moves the camera from the level-1 view to a level-2 close-up,
 * and flower IDs passed one at a time to inputFlowerBtnVal are checked, six at a time, against a
 * fixed answer. Gimmick flag 68 records the solve. It picks which close-up the tap uses, and
 * initialSetUp reads it to restore the cleared animator state. A correct answer locks input with
 * objAnimationOn and animates the camera for 3.6 seconds, and enableDelay waits that same time
 * before enabling flowerLevel3 and unlocking input.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class FlowerManager : MonoBehaviour, IPointerDownHandler, IPointerClickHandler {
	public GameMainManager gameMainManager;
	public MainCameraManager mainCameraManager;

	/// <summary>
	/// Close-up used once flag 68 is set, and also the target of the camera animation after a
	/// correct answer.
	/// </summary>
	private static Vector3 cPos = new Vector3 (1.591f, 1.426f, 1.624f);
	private static Vector3 cAngles = new Vector3 (0, 110f, 0);
	private static float cFieldOfView = 60f;

	private static Vector3 cPos2 = new Vector3 (2.94f, 2.05f, 0.74f);
	private static Vector3 cAngles2 = new Vector3 (50f, 90, 0f);
	private static float cFieldOfView2 = 60f;

	private static Vector3 cSBPos = new Vector3 (0.9f, 1.8f, 0.4f);
	private static Vector3 cSBAngles = new Vector3 (15f, 90f, 0f);
	private static float cSBFieldOfView = 60f;

	public GameObject flowerLevel3;

	public bool isSwipable;

	/// <summary>
	/// Each call adds one ID, and the list is cleared after every full attempt, right or wrong, so
	/// each attempt starts empty.
	/// </summary>
	private List<int> inputVal = new List<int> ();
	private int[] ansVal = new int[]{ 1, 2, 0, 2, 0, 1 };

	public FlowerLeverController[] flowerLeverController;

	void Awake(){
		NotificationCenter.DefaultCenter.AddObserver (this, "initialSetUp");
		NotificationCenter.DefaultCenter.AddObserver (this, "cameraPosLevelChanged");
	}

	//ポインタが押された瞬間
	public void OnPointerDown (PointerEventData _eventData)
	{
		gameMainManager.checkSelectedObj (isSwipable);
	}

	//ポインタタップ
	public void OnPointerClick (PointerEventData _eventData)
	{
		if (gameMainManager.checkGameStatus ()){
			if (FlagManager.Instance.gimmickFlagNo [68] == 0) {
				mainCameraManager.setCameraInfo (cSBPos, cSBAngles, cSBFieldOfView, 1);
				mainCameraManager.setCameraInfo (cPos2, cAngles2, cFieldOfView2, 2);
				mainCameraManager.moveCameraPos (false, 2);
			} else {
				mainCameraManager.setCameraInfo (cSBPos, cSBAngles, cSBFieldOfView, 1);
				mainCameraManager.setCameraInfo (cPos, cAngles, cFieldOfView, 2);
				mainCameraManager.moveCameraPos (false, 2);
			}
		}
	}

	#region Notification method
	void cameraPosLevelChanged ()
	{
		changeMyCollider ();
	}

	void initialSetUp ()
	{
		changeMyCollider ();

		if (FlagManager.Instance.gimmickFlagNo [68] > 0) {
			this.GetComponent<Animator> ().SetBool ("isFlowerCleared", true);
		}
	}
	#endregion

	void changeMyCollider ()
	{
		// The flower takes pointer input only at camera level 1. At any other level its collider
		// is off.
		if(mainCameraManager.checkCameraPosLevel () == 1){
			this.GetComponent<Collider> ().enabled = true;
		}else{
			this.GetComponent<Collider> ().enabled = false;
		}
	}

	public void inputFlowerBtnVal(int _flowerID)
	{
		inputVal.Add (_flowerID);
		if (inputVal.Count == ansVal.Length) {
			int correctNum = 0;
			// Compares position by position, so order matters: an input of 1,2,0,2,0,0 differs
			// only in the last entry, correctNum ends at 5 and the attempt fails.
			for (int i = 0; i < ansVal.Length; i++) {
				if (inputVal [i] == ansVal [i]) {
					correctNum++;
				}
			}

			if (correctNum == ansVal.Length) {
				FlagManager.Instance.saveGimmickFlag (68, 1);
				SoundController.Instance.PlaySE ("decision8");
				gameMainManager.objAnimationOn ();
				this.GetComponent<Animator> ().SetBool ("isFlowerCleared", true);
				mainCameraManager.setCameraInfo (cSBPos, cSBAngles, cSBFieldOfView, 1);
				mainCameraManager.setCameraInfo (cPos, cAngles, cFieldOfView, 2);
				mainCameraManager.moveCameraPosAnim (3.6f, false);
				// The coroutine is started by name, so renaming enableDelay breaks this call. Its
				// 3.6 second wait matches the camera animation above.
				StartCoroutine ("enableDelay");
			} else {
				SoundController.Instance.PlaySE ("cancel3");
				// While flag 67 is 0, only the first two levers play the wrong animation. Once it
				// is set, every lever in the array does.
				if (FlagManager.Instance.gimmickFlagNo [67] == 0) {
					flowerLeverController [0].wrongFAnim ();
					flowerLeverController [1].wrongFAnim ();
				} else {
					for (int i = 0; i < flowerLeverController.Length; i++) {
						flowerLeverController [i].wrongFAnim ();
					}
				} 
			}
			inputVal.Clear ();
		}

	}

	IEnumerator enableDelay ()
	{
		yield return new WaitForSeconds (3.6f);
		flowerLevel3.GetComponent<Collider> ().enabled = true;
		gameMainManager.objAnimationOff ();
	}
}
