/*
 * Lets room item 2 be taken from camera view level 1 once flag 22 is set. The pickup gives item 2,
 * sets flag 23 so it runs once, hands key index 1 to signalObjManager and removes the room object.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class RoomItem2Manager : MonoBehaviour , IPointerDownHandler, IPointerClickHandler{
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
			switch(mainCameraManager.checkCameraPosLevel()){
				case 0:
				break;
				case 1:	// 暗号機械側から見てるとき						//真かん中にアイテムゲット
				// This needs flag 23 still at 0 and flag 22 above 0. Levels 0 and 2 take no
				// action, and the collider is off there anyway.
				if(FlagManager.Instance.gimmickFlagNo[23] == 0 && FlagManager.Instance.gimmickFlagNo[22] > 0){
					itemManager.itemGet(2);
					FlagManager.Instance.saveGimmickFlag(23, 1);
					signalObjManager.getKey(1);
					roomItemManager.destroyRoomObj(2);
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
		// Level 1 only, matching case 1 of the click switch.
		if(mainCameraManager.checkCameraPosLevel() == 1){
			this.GetComponent<Collider>().enabled = true;
		}else{
			this.GetComponent<Collider>().enabled = false;
		}
	}
}
