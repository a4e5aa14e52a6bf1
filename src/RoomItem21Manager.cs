/*
 * Lets room item 21 be taken from camera view level 2 after flag 65 is set, recording the pickup
 * in flag 66. The collider toggle looks up a BoxCollider, so this object needs one.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class RoomItem21Manager : MonoBehaviour , IPointerDownHandler, IPointerClickHandler{
	public GameMainManager gameMainManager;
	public ItemManager itemManager;
	public MainCameraManager mainCameraManager;
	public RoomItemManager roomItemManager;

	private bool isSwipable = false;

	// Use this for initialization
	void Awake(){
		// Once flag 66 is set, the object does not listen for camera-level changes, so its
		// collider stays as Start leaves it.
		if(FlagManager.Instance.gimmickFlagNo[66] == 0){
			NotificationCenter.DefaultCenter.AddObserver(this, "cameraPosLevelChanged");
		}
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
				case 1:	// 暗号機械側から見てるとき
				break;
				case 2:	// 回転扉側から見てるとき	
				// Flag 66 is tested again here because Awake checks it only once, at load, before
				// any pickup in this scene.
				if(FlagManager.Instance.gimmickFlagNo[66] == 0 && FlagManager.Instance.gimmickFlagNo[65] > 0){
					itemManager.itemGet(21);
					FlagManager.Instance.saveGimmickFlag(66, 1);
					roomItemManager.destroyRoomObj(21);
				}
				break;
			}
		}
	}

	private void cameraPosLevelChanged(){
		changeMyCollider();
	}

	private void changeMyCollider(){
		if(mainCameraManager.checkCameraPosLevel() == 2){
			this.GetComponent<BoxCollider>().enabled = true;
		}else{
			this.GetComponent<BoxCollider>().enabled = false;
		}
	}
}
