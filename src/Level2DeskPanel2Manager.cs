/*
 * Drives the second desk panel, which leads the camera into the desk drawer and unlocks it with
 * item 7. Its box collider is on at camera levels 1 and 2. At level 1 a click zooms to the drawer,
 * using the pulled-drawer view and opening animation when flag 52 is 1. At level 2, meeting the
 * flag conditions and using item 7 sets flag 52 to 1, hides room item 7 and opens the drawer
 * through Level1DeskDrawer2Manager. The camera fields are static, so all instances share one copy.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Level2DeskPanel2Manager : MonoBehaviour,IPointerDownHandler, IPointerClickHandler {

	public GameMainManager				gameMainManager;
	public MainCameraManager			mainCameraManager;
	public ItemManager					itemManager;
	public RoomItemManager				roomItemManager;
	public Level1DeskDrawer2Manager		drawer2Manager;

	// 回転可能状態かどうか
	bool isSwipable = false;
	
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
			if (mainCameraManager.checkCameraPosLevel() == 1) {
				if(FlagManager.Instance.gimmickFlagNo[52] == 0) {
					// The return view is registered under index 1 and the drawer view under index
					// 2 before moving with index 2. Flag 52 values above 1 match neither branch,
					// so the click does nothing.
					mainCameraManager.setCameraInfo(cSBPos, cSBAngles, cSBFieldOfView, 1);
					mainCameraManager.setCameraInfo(cPos, cAngles, cFieldOfView, 2);
					mainCameraManager.moveCameraPos(false, 2);
				}
				else if(FlagManager.Instance.gimmickFlagNo[52] == 1) {
					mainCameraManager.setCameraInfo(cSBPos, cSBAngles, cSBFieldOfView, 1);
					mainCameraManager.setCameraInfo(cPos2, cAngles2, cFieldOfView2, 2);
					mainCameraManager.moveCameraPos(false, 2);
					drawer2Manager.drawer2openAnim();
				}
			}
			else if (mainCameraManager.checkCameraPosLevel() == 2) {
				// itemUse(7) is checked last, so the item is only used when flag 52 is 0, flag 14
				// is 1 and flag 15 is 2. If any check fails, the click does nothing.
				if(FlagManager.Instance.gimmickFlagNo[52] == 0 && FlagManager.Instance.gimmickFlagNo[14] == 1 && FlagManager.Instance.gimmickFlagNo[15] == 2 &&
				   itemManager.itemUse(7)) {
					FlagManager.Instance.saveGimmickFlag(52, 1);

					// 引き出しの鉄球ギミック消去
					roomItemManager.setRoomItem(7, false);
					
					SoundController.Instance.PlaySE("go-piece1");
					mainCameraManager.setCameraInfo(cSBPos, cSBAngles, cSBFieldOfView, 1);
					mainCameraManager.setCameraInfo(cPos2, cAngles2, cFieldOfView2, 2);
					mainCameraManager.moveCameraPos(false, 2);
					drawer2Manager.drawer2openAnim();
				}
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
	}
	
	private void changeMyCollider(){
		// Both levels need the collider, because clicks at level 1 and level 2 take different
		// branches in OnPointerClick.
		if (mainCameraManager.checkCameraPosLevel () == 1 || mainCameraManager.checkCameraPosLevel () == 2) {
			GetComponent<BoxCollider> ().enabled = true;
		} else {
			GetComponent<BoxCollider> ().enabled = false;
		}
	}
	
	/*---------------------------------------------------------------------*/
	// カメラの設定情報（開いた時の引き出し）
	static Vector3 cPos = new Vector3 (-2.781f, 0.6f, 1.61f);
	static Vector3 cAngles = new Vector3 (0f, 270f, 0f);
	static float   cFieldOfView = 50f;
	
	// カメラの設定情報（ロープを引っ張った引き出し）
	static Vector3 cPos2 = new Vector3 (-2.548f, 1.322f, 1.427f);
	static Vector3 cAngles2 = new Vector3 (60f, 270f, 0f);
	static float   cFieldOfView2 = 60f;

	// カメラの設定情報（戻る時の机１）
	static Vector3 cSBPos = new Vector3 (0.1f, 1.54f, 0.8f);
	static Vector3 cSBAngles = new Vector3 (15f, 270f, 0f);
	static float   cSBFieldOfView = 60f;
}
