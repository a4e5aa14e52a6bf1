/*
 * Lets room item 14 be taken by a click from camera view level 1, through either of two flag
 * paths. The first is the initial pickup, once flags 49 and 50 are set. The second takes the item
 * again whenever flag 70 is set, and clears that flag.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class RoomItem14Manager : MonoBehaviour , IPointerDownHandler, IPointerClickHandler{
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
			// For the initial pickup, flag 51 must still be 0 and both prerequisites 49 and 50
			// must be above 0. Setting 51 to 1 blocks this branch afterwards, so later clicks fall
			// to the flag 70 test.
			if(FlagManager.Instance.gimmickFlagNo[51] == 0 && FlagManager.Instance.gimmickFlagNo[49] > 0 && FlagManager.Instance.gimmickFlagNo[50] > 0){
				itemManager.itemGet(14);
				FlagManager.Instance.saveGimmickFlag(51, 1);
				roomItemManager.destroyRoomObj(14);
			}else if(FlagManager.Instance.gimmickFlagNo[70] > 0){
				// 絵をかけたら外す
				itemManager.itemGet(14);
				// Resetting flag 70 to 0 means this branch can run again only after something sets
				// flag 70 again.
				FlagManager.Instance.saveGimmickFlag(70, 0);
				roomItemManager.destroyRoomObj(14);
			}
		}
	}

	private void cameraPosLevelChanged(){
		changeMyCollider();
	}

	private void changeMyCollider(){
		// This item is clickable from view 1 only.
		if(mainCameraManager.checkCameraPosLevel() == 1){
			this.GetComponent<Collider>().enabled = true;
		}else{
			this.GetComponent<Collider>().enabled = false;
		}
	}

}
