/*
 * Runs the exit door's unlock and clear animation. Its collider is on only at camera level 1. A
 * click while flag 82 is 0 consumes item 22, sets flag 82 to 1 and starts a chain of iTween
 * callbacks. First the door turns, then letter2 slides out along a path and turns, and the final
 * callback calls objAnimationOff. initialSetUp replays the door turn and letter move when flag 82
 * is already set.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;

public class ExitDoorManager : MonoBehaviour, IPointerDownHandler, IPointerClickHandler {

	public GameMainManager		gameMainManager;
	public MainCameraManager	mainCameraManager;
	public ItemManager 			itemManager;
	public GameObject			letter2;

	// 回転可能状態かどうか
	public bool isSwipable;
	
	// カメラの設定情報（扉）
	Vector3 cPos = new Vector3 (0.928f, 2.517f, 2.832f);
	Vector3 cAngles = new Vector3 (40f, 70f, 0f);
	float   cFieldOfView =60f;
	
	void Awake () {
		NotificationCenter.DefaultCenter.AddObserver (this, "initialSetUp");
		NotificationCenter.DefaultCenter.AddObserver (this, "cameraPosLevelChanged");
	}
	
	/*---------------------------------------------------------------------*/
	// クリック時の判定
	public void OnPointerDown(PointerEventData _eventData) {
		gameMainManager.checkSelectedObj (isSwipable);
	}
	
	public void OnPointerClick(PointerEventData _eventData){
		if (gameMainManager.checkGameStatus ()) {
			// The && short-circuits, so itemUse(22) is only attempted while flag 82 is 0. A click
			// after the flag is set does nothing.
			if(FlagManager.Instance.gimmickFlagNo[82] == 0 && itemManager.itemUse(22)) {
				FlagManager.Instance.saveGimmickFlag(82, 1);
				gameClearAnim();
				SoundController.Instance.PlaySE("key-in1");
			}
		}
	}
	
	/*---------------------------------------------------------------------*/	
	// 次のシーンへ移動後の処理
	// 移動後にイベントのON/OFF切り替えとカメラの位置情報を保存する
	private void cameraPosLevelChanged(){
		changeMyCollider ();
	}
	
	private void initialSetUp(){
		changeMyCollider ();
		
		// クリア演出
		if (FlagManager.Instance.gimmickFlagNo [82] > 0) {
			// RotateAdd turns a further -30 degrees on z from the current rotation, then chains
			// into clearAnimFinish1, so letter2 is also moved out again on setup.
			iTween.RotateAdd (gameObject, iTween.Hash ("z", -30f, "time", 1f, "delay", 0.5f, "easeType", iTween.EaseType.easeInOutQuad,
			                                           "oncomplete", "clearAnimFinish1", "oncompletetarget", gameObject));
		}
	}
	
	private void changeMyCollider(){
		if (mainCameraManager.checkCameraPosLevel () == 1) {
			GetComponent<Collider> ().enabled = true;
		}
		else {
			GetComponent<Collider> ().enabled = false;
		}
	}
	
	/*---------------------------------------------------------------------*/
	// ゲームクリア演出
	private void gameClearAnim(){
		gameMainManager.objAnimationOn ();
		// The door view is registered under index 1 and the camera is animated there over 1 second
		// while the door starts turning.
		mainCameraManager.setCameraInfo (cPos, cAngles, cFieldOfView, 1);
		mainCameraManager.moveCameraPosAnim (1f, false);
		iTween.RotateAdd (gameObject, iTween.Hash ("z", -30f, "time", 1f, "delay", 0.5f, "easeType", iTween.EaseType.easeInOutQuad,
		                                           "oncomplete", "clearAnimFinish1", "oncompletetarget", gameObject));
		// The door-open sound plays 1 second in, while the rotation (0.5 s delay plus 1 s) is
		// still running.
		StartCoroutine ("playExitDoorOpenSE");
	}

	IEnumerator playExitDoorOpenSE(){
		yield return new WaitForSeconds (1f);
		SoundController.Instance.PlaySE ("door-open1");
	}
	
	void clearAnimFinish1(){
		// letter2 follows this three-point path over 2 s while a separate 1.2 s rotation runs. The
		// rotation ends first and triggers the small y turn; the move ends last and calls
		// clearAnimFinish2.
		Vector3[] path={
			new Vector3(3.275f, 0.059f, 3.725f),
			new Vector3(2.985f, 0.172f, 3.833f),
			new Vector3(3.166f, 0.018f, 3.925f)
		};
		iTween.MoveTo(letter2, iTween.Hash("path", path, "time", 2f, "easeType", iTween.EaseType.easeInOutQuad,
		                                   "oncomplete", "clearAnimFinish2", "oncompletetarget", gameObject));
		iTween.RotateTo(letter2, iTween.Hash("x", -90f, "y", 0f, "z", 0f, "time", 1.2f, "easeType", iTween.EaseType.easeInOutQuad,
		                                     "oncomplete", "clearAnimRotateFinish", "oncompletetarget", gameObject));
	}
	
	void clearAnimRotateFinish(){
		// Only y is given, so this tween adjusts letter2's y angle to -10 after the first rotation
		// has brought it to (-90, 0, 0).
		iTween.RotateTo(letter2, iTween.Hash("y", -10f, "time", 0.5f, "easeType", iTween.EaseType.easeInOutQuad));
	}
	
	void clearAnimFinish2(){
		// Runs when letter2's path move completes, ending the animation state started in
		// gameClearAnim.
		gameMainManager.objAnimationOff ();
	}
}
