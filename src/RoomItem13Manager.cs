/*
 * Lets room item 13 be picked up from camera view level 2, the only level at which its collider is
 * enabled. Flag 30 records the pickup, so once it is 1, further clicks do nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class RoomItem13Manager : MonoBehaviour , IPointerDownHandler, IPointerClickHandler{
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
				break;
				case 2:	// 回転扉側から見てるとき					//真かん中にアイテムゲット
				// Flag 30 being 0 is the only flag condition here. Levels 0 and 1 reach their
				// cases and do nothing.
				if(FlagManager.Instance.gimmickFlagNo[30] == 0){
					itemManager.itemGet(13);
					FlagManager.Instance.saveGimmickFlag(30, 1);
					roomItemManager.destroyRoomObj(13);
				}
				break;
			}
		}
	}

	private void cameraPosLevelChanged(){
		changeMyCollider();
	}

	/// <summary>
	/// Only level 2 enables the collider; any other level, including an unexpected value, disables
	/// it.
	/// </summary>
	private void changeMyCollider(){
		if(mainCameraManager.checkCameraPosLevel() == 2){
			this.GetComponent<Collider>().enabled = true;
		}else{
			this.GetComponent<Collider>().enabled = false;
		}
	}
}
