/*
 * Gives item 8 when this room object is clicked at camera position level 2 while gimmick flag 13
 * is still 0, then sets that flag and removes the object. The collider is on only at level 2: it
 * is set in Start and reset on every cameraPosLevelChanged notification, so clicks at other levels
 * never arrive.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class RoomItem8Manager : MonoBehaviour, IPointerDownHandler, IPointerClickHandler {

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
		changeMyCollider();
	}

	public void OnPointerDown(PointerEventData _eventData){
		gameMainManager.checkSelectedObj(isSwipable);
	}

	public void OnPointerClick(PointerEventData _eventData){
		if(gameMainManager.checkGameStatus()){
			switch(mainCameraManager.checkCameraPosLevel()){
				case 0:
				break;
				case 1:
				break;
				case 2:
				if(FlagManager.Instance.gimmickFlagNo[13] == 0){
					itemManager.itemGet(8);
					// Setting flag 13 to 1 makes any later click skip the pickup.
					FlagManager.Instance.saveGimmickFlag(13, 1);
					roomItemManager.destroyRoomObj(8);
				}
				break;
			}
		} 
	}

	void cameraPosLevelChanged(){
		changeMyCollider();
	}

	void changeMyCollider(){
		if(mainCameraManager.checkCameraPosLevel() == 2){
			GetComponent<Collider>().enabled = true;
		} else {
			GetComponent<Collider>().enabled = false;
		}
	}
}
