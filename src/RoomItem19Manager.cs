/*
 * Lets room item 19 be taken from camera view level 2 once flags 56 and 85 are both set. The
 * pickup is recorded in flag 57, and the collider follows the camera level through the
 * notification handler.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class RoomItem19Manager : MonoBehaviour , IPointerDownHandler, IPointerClickHandler{
	public GameMainManager gameMainManager;
	public ItemManager itemManager;
	public MainCameraManager mainCameraManager;
	public RoomItemManager roomItemManager;

	private bool isSwipable = false;

	// 正解ブロック
	public GameObject[] blocks;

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
		if(gameMainManager.checkGameStatus() && FlagManager.Instance.gimmickFlagNo[56] > 0 && FlagManager.Instance.gimmickFlagNo[85] > 0){
			itemManager.itemGet(19);
			FlagManager.Instance.saveGimmickFlag(57, 1);
			roomItemManager.destroyRoomObj(19);
		}
	}


	private void cameraPosLevelChanged(){
		changeMyCollider();
	}

	private void changeMyCollider(){
		if(mainCameraManager.checkCameraPosLevel() == 2){
			// At level 2, the collider is enabled only while flag 57 is 0. If 57 is set, the
			// collider is left in its current state rather than switched off.
			if(FlagManager.Instance.gimmickFlagNo[57] == 0){
				this.GetComponent<Collider>().enabled = true;
			}
		}else{
			// Any level other than 2 disables the collider, regardless of flags.
			this.GetComponent<Collider>().enabled = false;
		}
	}
}
