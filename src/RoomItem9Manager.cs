/*
 * Gives item 9 when this room object is clicked at camera position level 2 while gimmick flag 41
 * is 0, then sets that flag and removes the object. The collider starts off in Start and is turned
 * off again on each cameraPosLevelChanged notification.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class RoomItem9Manager : MonoBehaviour, IPointerDownHandler, IPointerClickHandler {

	public GameMainManager gameMainManager;
	public ItemManager itemManager;
	public MainCameraManager mainCameraManager;
	public RoomItemManager roomItemManager;

	private bool isSwipable;

	// Use this for initialization
	void Awake(){
		NotificationCenter.DefaultCenter.AddObserver(this, "cameraPosLevelChanged");
	}

	// Use this for initialization
	void Start () {
		GetComponent<Collider>().enabled = false;
	}

	public void OnPointerDown(PointerEventData _eventData){
		gameMainManager.checkSelectedObj(isSwipable);
	}

	public void OnPointerClick(PointerEventData _eventData){
		if(gameMainManager.checkGameStatus()){
			if(mainCameraManager.checkCameraPosLevel() == 2){
				// A flag value of 0 means the item has not been taken yet.
				if(FlagManager.Instance.gimmickFlagNo[41] == 0){
					itemManager.itemGet(9);
					FlagManager.Instance.saveGimmickFlag(41, 1);
					roomItemManager.destroyRoomObj(9);
				}
			}
		} 
	}

	void cameraPosLevelChanged(){
		GetComponent<Collider>().enabled = false;
	}

}
