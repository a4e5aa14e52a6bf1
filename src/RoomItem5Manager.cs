/*
 * Lets room item 5 be taken from camera view level 1 when flag 9 is set and flag 10 is still 0.
 * Flag 10 is shared with RoomItem28Manager, which tests and sets it the same way, so taking either
 * item blocks the other.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class RoomItem5Manager : MonoBehaviour , IPointerDownHandler, IPointerClickHandler{
	public GameMainManager gameMainManager;
	public ItemManager itemManager;
	public MainCameraManager mainCameraManager;
	public RoomItemManager roomItemManager;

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
				case 0:	// 上から見てるとき
					break;
				case 1:	// 横から見てるとき
					// Case 1 is the only branch that acts; other levels fall through, and the
					// collider is off there as well.
					if(FlagManager.Instance.gimmickFlagNo[10] == 0 && FlagManager.Instance.gimmickFlagNo[9] > 0){
						itemManager.itemGet(5);
						FlagManager.Instance.saveGimmickFlag(10, 1);
						roomItemManager.destroyRoomObj(5);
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
