/*
 * Right half of the double door and the mirror of the left one. A click uses item 6 after flag 48,
 * saves flag 50 and registers room object 8. When both flags 49 and 50 are set, both halves open
 * together. Leaving camera level 1 turns an open door shut, and returning with both flags set
 * opens it again. Each rotation ends in wallJdoorAnimFinished, which restarts the rotating
 * objects.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class WallJdoorRightController : MonoBehaviour, IPointerDownHandler, IPointerClickHandler {

	public GameMainManager gameMainManager;

	public MainCameraManager mainCameraManager;
	public ItemManager itemManager;
	public RoomObjManager roomObjManager;
	
	private bool isSwipable = false;

	public WallJdoorLeftController wallJdoorLeftController;

	/// <summary>
	/// True after the -120 opening turn, so the closing turn is applied only once.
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

			// Only while this half is not fitted and flag 48 is set. itemUse(6) must succeed
			// before flag 50 and object 8 are saved.
			if(FlagManager.Instance.gimmickFlagNo[50]==0 && FlagManager.Instance.gimmickFlagNo[48]>0 ){ // ボルト抜いて持っている状態だったら
				if(itemManager.itemUse(6)){
					FlagManager.Instance.saveGimmickFlag(50,1);
					roomObjManager.setRoomObj(8);
					// SE
					SoundController.Instance.PlaySE("go-piece1");

					// Only the second half to be fitted opens both doors; with flag 49 still 0,
					// nothing opens yet.
					if(FlagManager.Instance.gimmickFlagNo[49]>0){ // もう片方の扉が開いていたら
						openWallJdoorRight();
						wallJdoorLeftController.openWallJdoorLeft();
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
				openWallJdoorRight();
			}
			
		}else{
			GetComponent<Collider>().enabled = false;

			// 扉開いている場合は閉じる
			if(isOpen){
				isOpen = false;
				// 回転中のオブジェをとめる
				gameMainManager.objAnimationOn();
				// Plus 120 undoes the minus 120 of openWallJdoorRight, the opposite direction of
				// the left door.
				iTween.RotateAdd(gameObject, iTween.Hash("z", 120f, "time", 0.5f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "wallJdoorAnimFinished", "oncompletetarget", gameObject));
			}
		}
	}
	
	public void openWallJdoorRight(){
		isOpen = true;
		iTween.RotateAdd(gameObject, iTween.Hash("z", -120f, "time", 0.5f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "wallJdoorAnimFinished", "oncompletetarget", gameObject));
	}
	
	// パフォーマンス終了のデリゲート
	public void wallJdoorAnimFinished(){
		// 回転中のオブジェを回す
		gameMainManager.objAnimationOff();
	}
}
