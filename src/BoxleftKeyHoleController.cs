/*
 * Makes a keyhole clickable at camera level 2 until flag 65 is set. A click that succeeds in using
 * item 3 saves flag 65, switches the keyhole off and plays the key sound.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class BoxleftKeyHoleController : MonoBehaviour, IPointerDownHandler, IPointerClickHandler {
	public GameMainManager gameMainManager;
	public ItemManager itemManager;
	public MainCameraManager mainCameraManager;
	public BoxLeftManager boxLeftManager;
	private bool isSwipable = false;

	void Awake(){
		NotificationCenter.DefaultCenter.AddObserver (this, "initialSetUp");
		NotificationCenter.DefaultCenter.AddObserver (this, "cameraPosLevelChanged");
	}

	public void OnPointerDown(PointerEventData _eventData){
		gameMainManager.checkSelectedObj (isSwipable);
	}

	public void OnPointerClick(PointerEventData _eventData){//クリック
		// itemUse(3) is called only after checkGameStatus passes. Once flag 65 is saved,
		// changeMyCollider keeps the keyhole disabled on later camera changes.
		if (gameMainManager.checkGameStatus () && itemManager.itemUse (3)) {
			FlagManager.Instance.saveGimmickFlag(65,1);
			this.GetComponent<BoxCollider>().enabled = false;
			SoundController.Instance.PlaySE ("key-in1");
		}
	}

	//カメラポジション変更受信
	private void cameraPosLevelChanged(){
		changeMyCollider ();
	}	

	//初期化
	private void initialSetUp(){
		changeMyCollider ();
	}

	//---------
	//自身の状態
	//--------

	//自身のコライダー状態を切り替える
	private void changeMyCollider(){
		if (mainCameraManager.checkCameraPosLevel () == 2 && FlagManager.Instance.gimmickFlagNo[65]==0) {
			this.GetComponent<BoxCollider> ().enabled = true;
		} else {
			this.GetComponent<BoxCollider> ().enabled = false;
		}
	}
}
