/*
 * Checks a two-ring dial puzzle. Each pgimmickPlateManager ring reports its snapped angle through
 * setRingAngles, and once item 27 has been placed (gimmick flag 8) every report re-runs checkAns.
 * A correct pair saves flag 9, disables and animates both rings and spins this plate 180 degrees
 * on x. plateAnimFinished then removes room object 27 and unlocks input.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class pgimmickPlate3Manager : MonoBehaviour, IPointerDownHandler,IPointerClickHandler {
	public GameMainManager gameMainManager;
	public ItemManager itemManager;
	public MainCameraManager mainCameraManager;
	public RoomItemManager roomItemManager;

	private bool isSwipable;
	private const int ANS_ANGLE1 = 180;
	private const int ANS_ANGLE2 = -90;
	private const int ANS_ANGLE2a = 270;
	public pgimmickPlateManager[] pPlateManager;

	private int myCameraPosLevel = 1;
	/// <summary>
	/// Indexed by ringNo, so only rings 0 and 1 fit. Angles that arrive before the item is placed
	/// are still stored here.
	/// </summary>
	private float[] inputAngle = new float[2];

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
			switch (mainCameraManager.checkCameraPosLevel ()) {
			case 0:
				break;
			case 1:
				if (FlagManager.Instance.gimmickFlagNo [8] == 0) {
					if (itemManager.itemUse (27)) {
						FlagManager.Instance.saveGimmickFlag (8, 1);
						this.GetComponent<Collider> ().enabled = false;
						SoundController.Instance.PlaySE ("go-piece1");
						roomItemManager.setRoomItem (27, false);
						// Checking at placement means rings already turned to the answer solve the
						// puzzle without another drag.
						checkAns ();
					}
				}
				break;
			case 2:
				break;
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

		if (FlagManager.Instance.gimmickFlagNo [9] > 0) {
			this.transform.localEulerAngles = new Vector3 (180, 0, 90);
		}
	}
	#endregion

	void changeMyCollider ()
	{
		if (mainCameraManager.checkCameraPosLevel () == this.myCameraPosLevel) {
			this.GetComponent<Collider> ().enabled = true;
		} else {
			this.GetComponent<Collider> ().enabled = false;
		}
	}

	public void setRingAngles(int _ringNo, float _val)
	{
		inputAngle [_ringNo] = _val;

		if (FlagManager.Instance.gimmickFlagNo [8] > 0) {
			checkAns ();
		}
	}

	void checkAns ()
	{
		// The int cast truncates toward zero, so 180.0 or -180.0 pass but 179.9 does not. Ring 1
		// accepts -90 or 270, which are the same position one turn apart.
		if ((int)inputAngle [0] == ANS_ANGLE1 || (int)inputAngle [0] == -ANS_ANGLE1) {
			if ((int)inputAngle [1] == ANS_ANGLE2 || (int)inputAngle [1] == ANS_ANGLE2a) {
				// Flag 9 makes the solve happen once, and later reports change nothing.
				if (FlagManager.Instance.gimmickFlagNo [9] == 0) {
					FlagManager.Instance.saveGimmickFlag (9, 1);
					SoundController.Instance.PlaySE ("decision8");
					roomItemManager.setRoomItem (28, false);
					gameMainManager.objAnimationOn ();
					pPlateManager [0].disableCollider ();
					pPlateManager [1].disableCollider ();
					pPlateManager [0].startPlateAnimation ();
					pPlateManager [1].startPlateAnimation ();
					iTween.RotateAdd (this.gameObject, iTween.Hash ("x", ANS_ANGLE1, "time", 1.5f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "plateAnimFinished", "oncompletetarget", this.gameObject));
				}
			}
		}
	}

	void plateAnimFinished()
	{
		roomItemManager.destroyRoomObj (27);
		gameMainManager.objAnimationOff ();
	}
}
