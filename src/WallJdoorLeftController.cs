/*
 * Left half of a double door that needs flag 48 first. A click then uses item 5, saves flag 49 and
 * registers room object 7. When both halves (flags 49 and 50) are fitted, both doors open together
 * through the right-side controller. Leaving camera level 1 turns an open door back shut, and
 * returning to level 1 with both flags set plays the opening again. The rotations end in
 * wallJdoorAnimFinished, which restarts the rotating objects.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class WallJdoorLeftController : MonoBehaviour, IPointerDownHandler, IPointerClickHandler {

	public GameMainManager gameMainManager;

	public MainCameraManager mainCameraManager;
	public ItemManager itemManager;
	public RoomObjManager roomObjManager;

	private bool isSwipable = false;

	public WallJdoorRightController wallJdoorRightController;

	/// <summary>
	/// True after the +120 opening turn, so the closing turn is applied only once.
	/// </summary>
	private bool isOpen = false;
	
	void Awake () {
		// デリゲート追加
		NotificationCenter.DefaultCenter.AddObserver(this, "initialSetUp");
		NotificationCenter.DefaultCenter.AddObserver(this, "cameraPosLevelChanged");
	}
	
	// ポインタが下がった時0
	public void OnPointerDown (PointerEventData _eventData) {
		gameMainManager.checkSelectedObj(isSwipable);
	}
	
	// ポインタクリック時
	public void OnPointerClick (PointerEventData _eventData) {
		if(gameMainManager.checkGameStatus()){

			// Only while this half is not fitted and flag 48 is set. itemUse(5) must succeed
			// before any flag or object changes.
			if(FlagManager.Instance.gimmickFlagNo[49]==0 && FlagManager.Instance.gimmickFlagNo[48]>0 ){ // ボルト抜いて持っている状態だったら
				if(itemManager.itemUse(5)){
					FlagManager.Instance.saveGimmickFlag(49,1);
					roomObjManager.setRoomObj(7);
					// SE
					SoundController.Instance.PlaySE("go-piece1");

					// Only the second half to be fitted opens both doors; if flag 50 is still 0,
					// nothing opens yet.
					if(FlagManager.Instance.gimmickFlagNo[50]>0){ // もう片方の扉が開いていたら
						openWallJdoorLeft();
						wallJdoorRightController.openWallJdoorRight();
						// SE
						SoundController.Instance.PlaySE("door-open1");
					}
				}
			}
		}
	}
	
	// カメラ位置変更のデリゲート
	void cameraPosLevelChanged () {
		changeMyCollider();
	}
	
	// 部屋を閉じたときのデリゲート
	void initialSetUp () {
		changeMyCollider();
	}
	
	
	// コライダーの取得、削除
	void changeMyCollider () {
		if(mainCameraManager.checkCameraPosLevel() == 1){
			GetComponent<Collider>().enabled = true;

			if(FlagManager.Instance.gimmickFlagNo[49]>0 && FlagManager.Instance.gimmickFlagNo[50]>0){ // 扉を開ける
				// Stops the rotating objects before the opening turn; wallJdoorAnimFinished
				// restarts them.
				gameMainManager.objAnimationOn();
				openWallJdoorLeft();
			}

		}else{
			GetComponent<Collider>().enabled = false;

			// 扉開いている場合は閉じる
			if(isOpen){
				isOpen = false;
				// 回転中のオブジェをとめる
				gameMainManager.objAnimationOn();
				// Minus 120 undoes the plus 120 of openWallJdoorLeft.
				iTween.RotateAdd(gameObject, iTween.Hash("z", -120f, "time", 0.5f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "wallJdoorAnimFinished", "oncompletetarget", gameObject));
			}
		}
	}

	public void openWallJdoorLeft(){
		isOpen = true;
		iTween.RotateAdd(gameObject, iTween.Hash("z", 120f, "time", 0.5f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "wallJdoorAnimFinished", "oncompletetarget", gameObject));
	}

	// パフォーマンス終了のデリゲート
	public void wallJdoorAnimFinished(){
		// 回転中のオブジェを回す
		gameMainManager.objAnimationOff();
	}
}
