/*
 * Runs a three-block dial puzzle on a rotating object. Clicking it while unsolved turns it face-on
 * and locks it in the dialog view. Each block's controller calls setInputNo once its swipe
 * rotation ends. When all three values match the answer, gimmick flag 58 is saved and a two-stage
 * clear animation plays. Start restores the solved pose straight away if flag 58 was already
 * saved.
 */
using UnityEngine;
using UnityEngine.EventSystems;

// オルゴールオブジェクトのロジック

public class RoomItem19DManager
	: MonoBehaviour, IPointerClickHandler
{
	public GameMainManager			gameMainManager;
	public ItemBoxesManager 		itemBoxesManager;
	public RoomItemManager			roomItemManager;
	public GameObject[]				blocks;
	/// <summary>
	/// Current value of each block, indexed by the block's blockID and kept in 0 to 5; all start at
	/// 0.
	/// </summary>
	private int[]					inputNo = new int[3];
	/// <summary>
	/// Target value per block; the puzzle is solved only when all three entries match inputNo.
	/// </summary>
	private int[]					ansNo = new int[3] {5,1,4};

	void Start () {
		// Already solved on load: skip the animations, snap the blocks and this object to their
		// final pose and disable the collider so it can't be clicked again.
		if (FlagManager.Instance.gimmickFlagNo[58] > 0) {
			GetComponent<Collider>().enabled = false;
			for (int i = 0;  i < blocks.Length; i ++) {
				blocks[i].GetComponent<RoomItem19DblockController>().setClearedBlockAngle();
			}
			transform.position = new Vector3(0f, 0.035f, 10.156f);
			transform.localEulerAngles = new Vector3(180f, 0f, 90f);
		}
	}

	#region - IPointerClickHandler implementation

	public void OnPointerClick (PointerEventData _eventData) {
		// Clicks do nothing once the puzzle is solved.
		if (FlagManager.Instance.gimmickFlagNo[58] == 0) {
			gameMainManager.objAnimationOn();
			roomItemManager.changeItemDlgCameraFOV(8, 0.5f);
			iTween.RotateTo(gameObject, iTween.Hash(
				"x", 180f,
				"y", 0f,
				"z", 90f,
				"time", 0.5f,
				"easeType", iTween.EaseType.easeInOutQuad,
				"oncomplete", "ppMoveForwardFinished",
				"oncompletetarget", gameObject
			) );
		}
	}

	/// <summary>
	/// Called by name through iTween's oncomplete, so renaming it silently breaks the callback.
	/// </summary>
	private void ppMoveForwardFinished() {
		GetComponent<Collider>().enabled = false;
		gameMainManager.dlgObjFixedOn();
		gameMainManager.objAnimationOff();
	}

	#endregion

	/// <summary>
	/// With _isUp false the value steps up and wraps from 5 to 0; with true it steps down and wraps
	/// from 0 to 5 (for example 0 becomes 5). Six steps make a full cycle, matching six 60 degree
	/// block turns.
	/// </summary>
	public void setInputNo(int _btnID, bool _isUp) {

		if (_isUp == false) {
			if (inputNo[_btnID] == 5) {
				inputNo[_btnID] = 0;
			}
			else {
				inputNo[_btnID]++;
			}
		}
		if (_isUp == true) {
			if (inputNo[_btnID] == 0) {
				inputNo[_btnID] = 5;
			}
			else {
				inputNo[_btnID]--;
			}
		}

		// Every block is rechecked after each move, not only the one that changed.
		int correctNum = 0;

		for (int i = 0; i < ansNo.Length; i ++) {
			if (inputNo[i] == ansNo[i]) {
				correctNum ++;
			}
		}

		if (correctNum == ansNo.Length) {
			FlagManager.Instance.saveGimmickFlag(58, 1);
			item19DclearAnim();
			SoundController.Instance.PlaySE("decision8");
		}
	}

	/// <summary>
	/// Two stages: a 2.8 second swing away while each block's animator plays, then
	/// ppMoveBackFinished1 turns it face-on in 0.5 seconds, and ppMoveBackFinished2 ends the
	/// animation state.
	/// </summary>
	private void item19DclearAnim() {
		gameMainManager.objAnimationOn();
		roomItemManager.changeItemDlgCameraFOV(20, 2.8f);
		iTween.RotateTo(gameObject, iTween.Hash(
			"x", -60f,
			"y", 70f,
			"z", 30f,
			"time", 2.8f,
			"easeType", iTween.EaseType.easeInOutQuad,
			"oncomplete", "ppMoveBackFinished1",
			"oncompletetarget", gameObject
		) );

		for (int i = 0;  i < blocks.Length; i ++) {
			blocks[i].GetComponent<RoomItem19DblockController>().startClearppAnim();
		}
	}

	private void ppMoveBackFinished1() {
		roomItemManager.changeItemDlgCameraFOV(8, 0.5f);
		iTween.RotateTo(gameObject, iTween.Hash(
			"x", 180f,
			"y", 0f,
			"z", 90f,
			"time", 0.5f,
			"easeType", iTween.EaseType.easeInOutQuad,
			"oncomplete", "ppMoveBackFinished2",
			"oncompletetarget", gameObject
		) );
	}

	private void ppMoveBackFinished2() {
		gameMainManager.objAnimationOff();
	}
}
