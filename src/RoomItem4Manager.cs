/*
 * Lets room item 4 be taken from camera view level 2 once flag 5 is set, recording the pickup in
 * flag 6 so it happens only once. The collider is enabled at level 2 only, both at Start and on
 * every camera-level notification.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class RoomItem4Manager : MonoBehaviour , IPointerDownHandler, IPointerClickHandler{
	public GameMainManager gameMainManager;
	public ItemManager itemManager;
	public MainCameraManager mainCameraManager;
	public RoomItemManager roomItemManager;
	public GameObject plateBtn;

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
				case 1:	// 暗号機械側から見てるとき
				break;
				case 2:	// 回転扉側から見てるとき							
				// Only case 2 acts, matching the collider rule. It requires flag 6 still at 0 and
				// flag 5 above 0.
				if(FlagManager.Instance.gimmickFlagNo[6] == 0 && FlagManager.Instance.gimmickFlagNo[5] > 0){
					itemManager.itemGet(4);
					FlagManager.Instance.saveGimmickFlag(6, 1);
					roomItemManager.destroyRoomObj(4);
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
			this.GetComponent<Collider>().enabled = true;
		}else{
			this.GetComponent<Collider>().enabled = false;
		}
	}
}
