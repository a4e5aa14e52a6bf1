/*
 * Handles taps on the exit door area from the desk view. A press reports to the game manager. A
 * completed click moves the camera toward the door, aiming at one of two views depending on
 * gimmick flag 82. The collider is enabled only at camera level 0. It is rechecked on each of the
 * two notifications subscribed in Awake.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ExitDoorAreaController : MonoBehaviour, IPointerDownHandler, IPointerClickHandler {

	public GameMainManager	gameMainManager;
	public MainCameraManager mainCameraManager;
	
	public bool isSwipable = false;
	
	// カメラの設定情報（デスク）
	Vector3 cPos = new Vector3 (2.43f, 1.81f, 3.23f);
	Vector3 cAngles = new Vector3 (20f, 80f, 0f);
	float   cFieldOfView = 60f;

	// カメラの設定情報 （脱出口）
	Vector3 cPos2 = new Vector3 (0.928f, 2.517f, 2.832f);
	Vector3 cAngles2 = new Vector3 (40f, 70f, 0f);
	float   cFieldOfView2 = 60f;

	// カメラの設定情報（戻る時の机１）
	Vector3 cSBPos = new Vector3 (-3.35f, 1.54f, 1.25f);
	Vector3 cSBAngles = new Vector3 (0f, 90f, 0f);
	float   cSBFieldOfView = 93f;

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
			// The desk-return view is registered under index 0 before the forward view goes under
			// index 1, and the move then uses index 1.
			mainCameraManager.setCameraInfo(cSBPos, cSBAngles, cSBFieldOfView, 0);
			// Once flag 82 is above zero, the camera uses the same position, angles and field of
			// view as ExitDoorManager's door view instead of the desk view. ExitDoorManager sets
			// that flag to 1 when item 22 is used.
			if(FlagManager.Instance.gimmickFlagNo[82] > 0) {
				mainCameraManager.setCameraInfo (cPos2, cAngles2, cFieldOfView2, 1);
			}
			else {
				mainCameraManager.setCameraInfo (cPos, cAngles, cFieldOfView, 1);
			}
			mainCameraManager.moveCameraPos (isSwipable, 1);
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
	}
	
	private void changeMyCollider(){
		// Any level other than 0 disables the collider, so the area stops taking clicks once the
		// camera has moved in.
		if (mainCameraManager.checkCameraPosLevel () == 0) {
			GetComponent<Collider> ().enabled = true;
		} else {
			GetComponent<Collider> ().enabled = false;
		}
	}
}
