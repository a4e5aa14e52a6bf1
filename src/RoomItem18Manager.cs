/*
 * Lets room item 18 be taken by a click from camera view level 1 once flag 54 is set, recording
 * the pickup in flag 55 so it happens once.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class RoomItem18Manager : MonoBehaviour , IPointerDownHandler, IPointerClickHandler{
	public GameMainManager gameMainManager;
	public ItemManager itemManager;
	public MainCameraManager mainCameraManager;
	public RoomItemManager roomItemManager;

	private bool isSwipable = false;

	// Use this for initialization
	void Awake(){
		// The camera-level observer is registered only while flag 56 is 0. Otherwise, the collider
		// keeps whatever state Start gives it for the level at scene start.
		if(FlagManager.Instance.gimmickFlagNo[56] == 0){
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
		// There is no level test here; the collider alone keeps clicks to level 1.
		if(gameMainManager.checkGameStatus() && FlagManager.Instance.gimmickFlagNo[54] > 0 && FlagManager.Instance.gimmickFlagNo[55] == 0){
			itemManager.itemGet(18);
			FlagManager.Instance.saveGimmickFlag(55, 1);
			roomItemManager.destroyRoomObj(18);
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
