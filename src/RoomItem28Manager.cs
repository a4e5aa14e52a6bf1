/*
 * Lets room item 28 be taken from camera view level 1 when flag 9 is set and flag 10 is still 0.
 * Flag 10 is also tested and set by RoomItem5Manager. Whichever of the two items is clicked first
 * sets it, and the other's condition then fails.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class RoomItem28Manager : MonoBehaviour , IPointerDownHandler, IPointerClickHandler{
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
				if(FlagManager.Instance.gimmickFlagNo[9] > 0 && FlagManager.Instance.gimmickFlagNo[10] == 0){
					// Flag 10 is saved first, so it is already 1 when itemGet and destroyRoomObj
					// run in this same click.
					FlagManager.Instance.saveGimmickFlag(10, 1);
					itemManager.itemGet(28);
					roomItemManager.destroyRoomObj(28);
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
			this.GetComponent<BoxCollider>().enabled = true;
		}else{
			this.GetComponent<BoxCollider>().enabled = false;
		}
	}
}
