/*
 * Handles one block of the dial puzzle. A vertical swipe longer than 60 units turns the block 60
 * degrees on z over 0.5 seconds. When the turn ends, it reports a step to RoomItem19DManager. A
 * downward swipe turns by -60 and reports setInputNo(blockID, true), which steps the value down.
 * An upward swipe turns by +60 and reports false, which steps it up. Swipes are ignored once
 * gimmick flag 58 is set.
 */
using UnityEngine;
using UnityEngine.EventSystems;

// オルゴールオブジェクトのロジック

public class RoomItem19DblockController
	: MonoBehaviour, IPointerDownHandler, IBeginDragHandler, IDragHandler, IEndDragHandler
{
	public GameMainManager		gameMainManager;
	public RoomItem19DManager	roomItem19DManager;
	/// <summary>
	/// Index into the manager's inputNo and answer arrays; also selects the solved angle in
	/// setClearedBlockAngle.
	/// </summary>
	public int					blockID;
	private float				startPos;

	private Animator			ppAnimator;
	/// <summary>
	/// Stays true in the shown code; only passed on to checkSelectedObj.
	/// </summary>
	private bool				isSwipable = true;

	void Start () {
		ppAnimator = GetComponent<Animator>();
	}

	#region - IPointerDownHandler implementation

	public void OnPointerDown (PointerEventData _eventData) {
		gameMainManager.checkSelectedObj(isSwipable);
		Debug.Log(blockID);
	}
	#endregion

	#region - IBeginDragHandler implementation

	public void OnBeginDrag (PointerEventData _eventData) {
		// Only the vertical start position is kept; horizontal movement plays no part.
		startPos = _eventData.position.y;
	}
	
	#endregion

	#region - IDragHandler implementation

	public void OnDrag (PointerEventData _eventData) {
	}

	#endregion

	#region - IEndDragHandler implementation

	public void OnEndDrag (PointerEventData _eventData) {

		if (FlagManager.Instance.gimmickFlagNo[58] == 0) {
			// Example: start y 300, end y 220 gives a distance of 80, which passes the threshold;
			// start is above the end, so this is a down swipe.
			if (Mathf.Abs(startPos - _eventData.position.y)> 60) {
				gameMainManager.objAnimationOn();
				SoundController.Instance.PlaySE("rice-cooker-open1");
				if (startPos > _eventData.position.y ) {
					//下にスワイプ
					Debug.Log (blockID + "swipe down");
					iTween.RotateAdd(gameObject, iTween.Hash(
						"z", -60f,
						"time", 0.5f,
						"easeType", iTween.EaseType.easeInOutQuad,
						"oncomplete", "blockRotateUpFinished",
						"oncompletetarget", gameObject
					) );
				}
				else {
					//上にスワイプ
					Debug.Log (blockID + "swipe up");
					iTween.RotateAdd(gameObject, iTween.Hash(
						"z", 60f,
						"time", 0.5f,
						"easeType", iTween.EaseType.easeInOutQuad,
						"oncomplete", "blockRotateDownFinished",
						"oncompletetarget", gameObject
					) );
				}
			}
		}
	}

	/// <summary>
	/// Called by name as an iTween oncomplete target; ends the animation state before reporting the
	/// step.
	/// </summary>
	public void blockRotateUpFinished() {
		gameMainManager.objAnimationOff();
		roomItem19DManager.setInputNo(blockID, true);
	}

	public void blockRotateDownFinished() {
		gameMainManager.objAnimationOff();
		roomItem19DManager.setInputNo(blockID, false);
	}

	public void startClearppAnim() {
		ppAnimator.SetBool("isPPcleared", true);
	}

	/// <summary>
	/// Solved pose for each block id; any id other than 0, 1 or 2 leaves the block unchanged.
	/// </summary>
	public void setClearedBlockAngle() {
		switch (blockID) {
		case 0:
			transform.localEulerAngles = new Vector3(90f, 0f, -60f);
			break;
		case 1:
			transform.localEulerAngles = new Vector3(90f, 0f, 60f);
			break;
		case 2:
			transform.localEulerAngles = new Vector3(90f, 0f, -120f);
			break;
		default:
			break;
		}
	}
	#endregion
}
