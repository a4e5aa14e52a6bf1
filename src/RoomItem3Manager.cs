/*
 * Lets room item 3 be taken from camera view level 1 once flag 64 is set. The pickup gives item 3,
 * sets flag 63, passes key index 2 to signalObjManager and removes the room object.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class RoomItem3Manager : MonoBehaviour , IPointerDownHandler, IPointerClickHandler{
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
				// Here the record flag 63 is numbered below its prerequisite 64: flag 63 must be 0
				// and flag 64 above 0. After the pickup, 63 is 1, so a second click does nothing.
				if(FlagManager.Instance.gimmickFlagNo[63] == 0 && FlagManager.Instance.gimmickFlagNo[64] > 0){
					itemManager.itemGet(3);
					FlagManager.Instance.saveGimmickFlag(63, 1);
					signalObjManager.getKey(2);
					roomItemManager.destroyRoomObj(3);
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
