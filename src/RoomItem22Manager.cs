/*
 * Lets room item 22 be taken from camera view level 1 after flag 78 is set, with flag 79 recording
 * the pickup so it happens only once.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class RoomItem22Manager : MonoBehaviour , IPointerDownHandler, IPointerClickHandler{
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
		// The level test repeats the collider rule, so the pickup depends on the current level and
		// not only on the collider being on.
		if(gameMainManager.checkGameStatus() && mainCameraManager.checkCameraPosLevel() == 1 && FlagManager.Instance.gimmickFlagNo[79] == 0 && FlagManager.Instance.gimmickFlagNo[78] > 0){
			itemManager.itemGet(22);
			FlagManager.Instance.saveGimmickFlag(79, 1);
			roomItemManager.destroyRoomObj(22);
		}
	}

	private void cameraPosLevelChanged(){
		changeMyCollider();
	}

	/// <summary>
	/// The BoxCollider is looked up on every call, and the object must have one for the toggle to
	/// work.
	/// </summary>
	private void changeMyCollider(){
		if(mainCameraManager.checkCameraPosLevel() == 1){
			this.GetComponent<BoxCollider>().enabled = true;
		}else{
			this.GetComponent<BoxCollider>().enabled = false;
		}
	}
}
