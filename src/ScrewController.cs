/*
 * A screw comes out when it is tapped at camera level 1 with item 13 selected and its flag still
 * 0: the flag is saved as 1, a sound plays, and RoomObjManager destroys this object by its
 * RoomItemObjID. Its BoxCollider is on only at level 1, set at Start and again on each
 * cameraPosLevelChanged notice.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A screw on a magic hand plate. With the screwdriver (item 13) at level 1 it comes out, which
/// lets MHplateController take that plate off.
/// </summary>
public class ScrewController : MonoBehaviour, IPointerDownHandler, IPointerClickHandler {
	
	public GameMainManager gameMainManager;
	
	public MainCameraManager mainCameraManager;
	public ItemBoxesManager itemBoxesManager;
	public RoomObjManager roomObjManager;

	/// <summary>
	/// The gimmick flag index for this screw: 0 while it is in, 1 once it is out.
	/// </summary>
	public int screwFlagNo;
	
	private bool isSwipable = false;
	
	void Awake () {
		NotificationCenter.DefaultCenter.AddObserver(this, "cameraPosLevelChanged");
	}
	
	void Start () {
		changeMyCollider();
	}
	
	public void OnPointerDown (PointerEventData _eventData) {
		gameMainManager.checkSelectedObj(isSwipable);
	}
	
	public void OnPointerClick (PointerEventData _eventData) {
		if(gameMainManager.checkGameStatus() && mainCameraManager.checkCameraPosLevel()==1 && FlagManager.Instance.gimmickFlagNo[screwFlagNo]==0 && itemBoxesManager.returnSelectedItemNo() == 13){
			FlagManager.Instance.saveGimmickFlag(screwFlagNo,1);
			SoundController.Instance.PlaySE("go-piece1");
			// The flag is saved before the object is destroyed.
			roomObjManager.destroyRoomObj(GetComponent<RoomItemObjID>().roomObjId);
		}
	}
	
	void cameraPosLevelChanged () {
		changeMyCollider();
	}
	
	void changeMyCollider () {
		if(mainCameraManager.checkCameraPosLevel () == 1){
			GetComponent<BoxCollider>().enabled = true;
		}else{
			GetComponent<BoxCollider>().enabled = false;
		}
	}
}
