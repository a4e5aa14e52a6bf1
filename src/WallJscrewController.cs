/*
 * Screw on the wall. At camera level 1, with flag 48 still 0 and item 13 selected in the item
 * boxes, a click saves flag 48, has the wall plate play its opening turn and removes its own room
 * object by the ID on its RoomItemObjID component. The BoxCollider is on only at level 1, checked
 * in Start and on each camera-level notification.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class WallJscrewController : MonoBehaviour, IPointerDownHandler, IPointerClickHandler {
	
	public GameMainManager gameMainManager;
	
	public MainCameraManager mainCameraManager;
	public ItemBoxesManager itemBoxesManager;
	public RoomObjManager roomObjManager;

	public WallJplateController wallJplate;
	
	private bool isSwipable = false;
	
	void Awake () {
		// デリゲート追加
		NotificationCenter.DefaultCenter.AddObserver(this, "cameraPosLevelChanged");
	}
	
	void Start () {
		changeMyCollider();
	}
	
	// ポインタが下がった時0
	public void OnPointerDown (PointerEventData _eventData) {
		gameMainManager.checkSelectedObj(isSwipable);
	}
	
	// ポインタクリック時
	public void OnPointerClick (PointerEventData _eventData) {
		// The level check repeats the collider rule. Flag 48 at 0 keeps a second click from
		// replaying the plate turn.
		if(gameMainManager.checkGameStatus() && mainCameraManager.checkCameraPosLevel()==1 && FlagManager.Instance.gimmickFlagNo[48]==0 && itemBoxesManager.returnSelectedItemNo() == 13){ // 五徳を持っている・まだ捌いていないなら
			FlagManager.Instance.saveGimmickFlag(48,1);
			wallJplate.openWalljBox();

			// Removes its own room object using the ID stored on this object's RoomItemObjID
			// component.
			roomObjManager.destroyRoomObj(GetComponent<RoomItemObjID>().roomObjId);
		}
	}
	
	// カメラ位置変更のデリゲート
	void cameraPosLevelChanged () {
		changeMyCollider();
	}
	
	// コライダーの取得、削除
	void changeMyCollider () {
		// カメラのカメラにいるときはコライダーを適用したい
		if(mainCameraManager.checkCameraPosLevel () == 1){
			GetComponent<BoxCollider>().enabled = true;
		}else{
			GetComponent<BoxCollider>().enabled = false;
		}
	}
}
