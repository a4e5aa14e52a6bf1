/*
 * Grants one item from a room object, using inspector values for the camera level that enables it,
 * the gimmick flag that records the pickup, and the item number. When checkGameStatus returns true
 * and the flag is 0, a click grants myItemNo, saves the flag as 1 and destroys the object. The
 * BoxCollider follows the camera level in Start and on each cameraPosLevelChanged notification,
 * and enableCardCollider and disableCardCollider can force the collider on or off.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class RoomItemCardManager : MonoBehaviour, IPointerDownHandler, IPointerClickHandler {

	public GameMainManager gameMainManager;
	public ItemManager itemManager;
	public MainCameraManager mainCameraManager;
	public RoomItemManager roomItemManager;

	private bool isSwipable;

	public int myCameraPosLevel;
	public int myFlagNo;
	public int myItemNo;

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
			if(FlagManager.Instance.gimmickFlagNo[myFlagNo] == 0){
				// Item 31 also needs flags 52 and 84 above 0. If either is 0, nothing happens and
				// myFlagNo stays 0, so a later click can still succeed.
				if(myItemNo == 31){
					if(FlagManager.Instance.gimmickFlagNo[52] > 0 
					&& FlagManager.Instance.gimmickFlagNo[84] > 0){
						itemManager.itemGet(myItemNo);
						FlagManager.Instance.saveGimmickFlag(myFlagNo, 1);
						roomItemManager.destroyRoomObj(myItemNo);
					}
				}else{
					itemManager.itemGet(myItemNo);
					FlagManager.Instance.saveGimmickFlag(myFlagNo, 1);
					roomItemManager.destroyRoomObj(myItemNo);
				}
			}
		} 
	}

	void cameraPosLevelChanged(){
		changeMyCollider();
	}

	void changeMyCollider(){
		// For example, with myCameraPosLevel 1, moving the camera to level 2 disables the collider
		// and moving back to 1 enables it again.
		if(mainCameraManager.checkCameraPosLevel() == myCameraPosLevel){
			GetComponent<BoxCollider>().enabled = true;
		} else {
			GetComponent<BoxCollider>().enabled = false;
		}
	}

	public void enableCardCollider(){
		GetComponent<Collider>().enabled = true;
	}	

	public void disableCardCollider(){
		GetComponent<Collider>().enabled = false;
	}	
}
