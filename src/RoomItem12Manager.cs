/*
 * Lets room item 12 be picked up by a click, but only from camera view level 2. The collider is
 * switched on only at that level, both at Start and on each camera-level notification. Pointer
 * events therefore reach the object only from that view, and a pickup also calls
 * pilamidCameraMoveBack.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class RoomItem12Manager : MonoBehaviour , IPointerDownHandler, IPointerClickHandler{
	public GameMainManager gameMainManager;
	public ItemManager itemManager;
	public MainCameraManager mainCameraManager;
	public RoomItemManager roomItemManager;
	public PilamidHoleManager pilamidHoleManager;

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
		// Flag 20 still at 0 means the item has not been taken yet, and flag 19 above 0 is the
		// prerequisite. The level test repeats the collider rule as a guard, so all four tests
		// must pass.
		if(gameMainManager.checkGameStatus() && mainCameraManager.checkCameraPosLevel() == 2 && FlagManager.Instance.gimmickFlagNo[20] == 0 && FlagManager.Instance.gimmickFlagNo[19] > 0){
			itemManager.itemGet(12);

			FlagManager.Instance.saveGimmickFlag(20, 1);
			roomItemManager.destroyRoomObj(12);
			pilamidHoleManager.pilamidCameraMoveBack();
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
