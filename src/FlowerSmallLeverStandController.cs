/*
 * Accepts item 21 on a tap at camera level 2 and records the placement in gimmick flag 67, which
 * FlowerManager reads to decide how many levers animate on a wrong answer.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class FlowerSmallLeverStandController : MonoBehaviour, IPointerDownHandler, IPointerClickHandler {
	public GameMainManager gameMainManager;
	public ItemManager itemManager;
	public MainCameraManager mainCameraManager;
	public RoomItemManager roomItemManager;

	private bool isSwipable;
	private int myCameraPosLevel = 2;

	void Awake(){
		NotificationCenter.DefaultCenter.AddObserver (this, "initialSetUp");
		NotificationCenter.DefaultCenter.AddObserver (this, "cameraPosLevelChanged");
	}

	//ポインタが押された瞬間
	public void OnPointerDown (PointerEventData _eventData)
	{
		gameMainManager.checkSelectedObj (isSwipable);
	}

	//ポインタタップ
	public void OnPointerClick (PointerEventData _eventData)
	{
		if (gameMainManager.checkGameStatus ()) {
			// Only a successful itemUse changes state: the flag is saved, the collider is switched
			// off and room item 21 is hidden.
			if (itemManager.itemUse (21)) {
				FlagManager.Instance.saveGimmickFlag (67, 1);
				this.GetComponent<BoxCollider> ().enabled = false;
				roomItemManager.setRoomItem (21, false);
				SoundController.Instance.PlaySE ("go-piece1");
			}
		}
	}

	#region Notification method
	void cameraPosLevelChanged ()
	{
		changeMyCollider ();
	}

	void initialSetUp ()
	{
		changeMyCollider ();
	}
	#endregion

	void changeMyCollider ()
	{
		if (mainCameraManager.checkCameraPosLevel () == this.myCameraPosLevel) {
			// Once flag 67 is set, the collider is left as it is rather than re-enabled, so the
			// stand stays off after the item has been placed.
			if (FlagManager.Instance.gimmickFlagNo [67] == 0) {
				this.GetComponent<BoxCollider> ().enabled = true;
			} else {
				return;
			}
		} else {
			this.GetComponent<BoxCollider> ().enabled = false;
		}
	}

	public void pilamidTopAnimFinished ()
	{
		gameMainManager.objAnimationOff ();
	}
}
