/*
 * Lets room item 26 be taken by a click after flag 68 is set, recording the pickup in flag 69. Its
 * BoxCollider is enabled only at camera view level 3, on Start and on every camera-level
 * notification.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class RoomItem26Manager : MonoBehaviour , IPointerDownHandler, IPointerClickHandler{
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
		// There is no level test in the click handler; the level-3 collider rule is what limits
		// where the click can come from.
		if(gameMainManager.checkGameStatus() && FlagManager.Instance.gimmickFlagNo[69] == 0 && FlagManager.Instance.gimmickFlagNo[68] > 0){
			itemManager.itemGet(26);
			FlagManager.Instance.saveGimmickFlag(69, 1);
			roomItemManager.destroyRoomObj(26);
		}
	}

	private void cameraPosLevelChanged(){
		changeMyCollider();
	}

	private void changeMyCollider(){
		if(mainCameraManager.checkCameraPosLevel() == 3){
			this.GetComponent<BoxCollider>().enabled = true;
		}else{
			this.GetComponent<BoxCollider>().enabled = false;
		}
	}
}
