/*
 * Lets the player place and take back item 10 in a hole at camera level 2, with gimmick flag 19
 * recording whether it is placed. Placing raises pilamidBaseParts by 0.045 on z and removing
 * lowers it by the same amount, so the two tweens cancel out. Each tween locks input with
 * objAnimationOn, and pilamidPartsAnimFinished unlocks it. While flag 20 is 0, the camera also
 * moves between two views: cPos after placing, and the higher, steeper cPos2 after removing.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class PilamidHoleManager : MonoBehaviour, IPointerDownHandler,IPointerClickHandler {
	public GameMainManager gameMainManager;
	public ItemManager itemManager;
	public MainCameraManager mainCameraManager;
	public RoomItemManager roomItemManager;

	public GameObject pilamidBaseParts;

	private static Vector3 cPos = new Vector3 (1.4f, 1.181f, 4.671f);
	private static Vector3 cAngles = new Vector3 (20f, 0f, 0f);
	private static float cFieldOfView = 40f;

	private static Vector3 cPos2 = new Vector3 (1.4f, 1.530f, 4.772f);
	private static Vector3 cAngles2 = new Vector3 (60f, 0f, 0f);
	private static float cFieldOfView2 = 40f;

	private bool isSwipable;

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
			if (mainCameraManager.checkCameraPosLevel () == 2) {
				if (FlagManager.Instance.gimmickFlagNo [19] == 0) {
					if (itemManager.itemUse (10)) {
						FlagManager.Instance.saveGimmickFlag (19, 1);
						roomItemManager.setRoomItem(10,false);

						SoundController.Instance.PlaySE ("go-piece1");
						gameMainManager.objAnimationOn ();

						// When flag 20 is set, the camera move is skipped but the parts still
						// rise.
						if (FlagManager.Instance.gimmickFlagNo [20] == 0) {
							mainCameraManager.setCameraInfo (cPos, cAngles, cFieldOfView, 2);
							mainCameraManager.moveCameraPosAnim (0.5f, false);
						}
						pilamidPartsUpAnim ();
					}
				} else if (FlagManager.Instance.gimmickFlagNo [19] > 0) {
					// Removal returns item 10 to the inventory and resets flag 19 to 0, so placing
					// and removing can repeat any number of times.
					itemManager.itemGet (10);
					FlagManager.Instance.saveGimmickFlag (19, 0);
					roomItemManager.destroyRoomObj (10);
					gameMainManager.objAnimationOn ();
					if (FlagManager.Instance.gimmickFlagNo [20] == 0) {
						pilamidCameraMoveBack();
					}
					iTween.MoveBy (pilamidBaseParts, iTween.Hash ("z", -0.045f, "time", 0.5f, "easeType", iTween.EaseType.easeOutQuad, "oncomplete", "pilamidPartsAnimFinished", "oncompletetarget", this.gameObject));
				}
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
		// Replays the rise when the saved flag says the item is in place, which rebuilds the
		// raised position from the flag.
		if (FlagManager.Instance.gimmickFlagNo [19] > 0) {
			pilamidPartsUpAnim ();
		}
	}
	#endregion

	void changeMyCollider ()
	{
		if (mainCameraManager.checkCameraPosLevel () == 2) {
			// The collider is turned on at level 2 only once flag 13 is set. While flag 13 is 0,
			// it is left unchanged.
			if (FlagManager.Instance.gimmickFlagNo [13] > 0) {
				this.GetComponent<BoxCollider> ().enabled = true;
			}
		} else {
			this.GetComponent<BoxCollider> ().enabled = false;
		}
	}

	void pilamidPartsUpAnim(){
		iTween.MoveBy (pilamidBaseParts, iTween.Hash ("z", 0.045f, "time", 0.5f, "easeType", iTween.EaseType.easeOutQuad, "oncomplete","pilamidPartsAnimFinished","oncompletetarget",this.gameObject));
	}

	public void pilamidPartsAnimFinished(){
		gameMainManager.objAnimationOff ();
	}

	public void pilamidCameraMoveBack(){
		mainCameraManager.setCameraInfo (cPos2, cAngles2, cFieldOfView2, 2);
		mainCameraManager.moveCameraPosAnim (0.5f, false);
	}
}
