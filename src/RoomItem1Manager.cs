/*
 * Lets room item 1 be taken from camera view level 1, where its collider is enabled. A pickup
 * needs flag 3 set and flag 4 still at 0. It then gives item 1, sets flag 4, passes key index 0 to
 * signalObjManager and removes the room object.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class RoomItem1Manager : MonoBehaviour , IPointerDownHandler, IPointerClickHandler{
	public GameMainManager gameMainManager;
	public ItemManager itemManager;
	public MainCameraManager mainCameraManager;
	public RoomItemManager roomItemManager;
	public SignalObjManager signalObjManager;

	private bool isSwipable = false;

	// Use this for initialization
	void Awake(){
		NotificationCenter.DefaultCenter.AddObserver(this, "cameraPosLevelChanged");
	}
	void Start () {
		changeMyCollider();
	}

	//他のUIの操作を優先
	public void OnPointerDown(PointerEventData _eventData){
		gameMainManager.checkSelectedObj(isSwipable);
	}
	public void OnPointerClick(PointerEventData _eventData){
		if(gameMainManager.checkGameStatus()){
			// The switch names levels 0 to 2, but only case 1 acts, matching the collider rule.
			// Any other value leaves the switch without action.
			switch(mainCameraManager.checkCameraPosLevel()){
				case 0:
				break;
				case 1:	// 暗号機械側から見てるとき						//真かん中にアイテムゲット
				if(FlagManager.Instance.gimmickFlagNo[4] == 0 && FlagManager.Instance.gimmickFlagNo[3] > 0){
					itemManager.itemGet(1);
					FlagManager.Instance.saveGimmickFlag(4, 1);
					signalObjManager.getKey(0);
					roomItemManager.destroyRoomObj(1);
				}
				break;
				case 2:	// 回転扉側から見てるとき							
				break;
			}
		}
	}

	private void cameraPosLevelChanged(){
		changeMyCollider();
	}

	private void changeMyCollider(){
		if(mainCameraManager.checkCameraPosLevel() == 1){
			this.GetComponent<Collider>().enabled = true;
		}else{
			this.GetComponent<Collider>().enabled = false;
		}
	}
}
