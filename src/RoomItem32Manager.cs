/*
 * Lets room item 32 be taken from camera view level 2 once flags 52 and 84 are both set, with flag
 * 80 recording the pickup.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class RoomItem32Manager : MonoBehaviour , IPointerDownHandler, IPointerClickHandler{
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
		// All five conditions must hold: the game status passes, the view level is 2, flag 80 is
		// still 0, and flags 52 and 84 are above 0. If any one fails, no state changes.
		if(gameMainManager.checkGameStatus() && mainCameraManager.checkCameraPosLevel() == 2 && FlagManager.Instance.gimmickFlagNo[80] == 0 && FlagManager.Instance.gimmickFlagNo[52] > 0 && FlagManager.Instance.gimmickFlagNo[84] > 0){
			itemManager.itemGet(32);
			FlagManager.Instance.saveGimmickFlag(80, 1);
			roomItemManager.destroyRoomObj(32);
		}
	}

	private void cameraPosLevelChanged(){
		changeMyCollider();
	}

	private void changeMyCollider(){
		// Level 2 only, the same level the click handler tests.
		if(mainCameraManager.checkCameraPosLevel() == 2){
			this.GetComponent<BoxCollider>().enabled = true;
		}else{
			this.GetComponent<BoxCollider>().enabled = false;
		}
	}
}
