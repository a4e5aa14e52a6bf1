/*
 * Moves the pirate treasure box in the picture. When flag 78 is already set, Start places the box
 * and lid in fixed poses and, unless flag 79 is set, moves "item22" out. On request the box slides
 * left; an open box then tilts its lid, moves "item22" and plays a sound before asking
 * StagePanelManager to lower the picture board.
 */
using UnityEngine;
using System.Collections;

public class pTreasureBoxController : MonoBehaviour {
	public GameMainManager gameMainManager;
	public StagePanelManager stagePanelManager;
	public GameObject tBoxCap;
	private Vector3 tBoxDefPos;
	private Vector3 tBoxCapDefPos;

	void Awake(){
		tBoxDefPos = this.transform.position;
		tBoxCapDefPos = tBoxCap.transform.position;
	}

	void Start(){
		if (FlagManager.Instance.gimmickFlagNo [78] > 0) {
			// Fixed poses used when flag 78 was saved earlier, replacing the positions captured in
			// Awake.
			this.transform.position = new Vector3 (0.01171081f, 2.110611f, -3.517628f);
			tBoxCap.transform.position = new Vector3 (0.3194286f, 2.247141f, -3.527628f);
			tBoxCap.transform.localEulerAngles = new Vector3 (0f, 0f, -45f);
			if (FlagManager.Instance.gimmickFlagNo [79] == 0) {
				iTween.MoveBy (GameObject.Find ("item22"), iTween.Hash ("z", 0.65f, "time", 0.5f, "easeType", iTween.EaseType.easeInOutQuad));
			}
		}
	}

	//海賊の宝箱を動かす
	public void moveTbox(bool _isTboxOpen){
		// Both branches slide the same 0.19 over 3.6 s as the island, so the two move together.
		// Only the next step differs.
		if (_isTboxOpen) {
			iTween.MoveBy (this.gameObject, iTween.Hash ("x", -0.19f, "time", 3.6f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "tBoxMoveFinished", "oncompletetarget", this.gameObject));
		} else {
			iTween.MoveBy (this.gameObject, iTween.Hash ("x", -0.19f, "time", 3.6f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "tBoxMove2Finished", "oncompletetarget", this.gameObject));
		}
	}

	//宝箱の蓋完成形
	private void tBoxMoveFinished(){
		iTween.MoveBy (tBoxCap, iTween.Hash ("x", 0.3f, "y", 0.1f, "time", 0.5f, "easeType", iTween.EaseType.easeInOutQuad));
		iTween.RotateAdd (tBoxCap, iTween.Hash ("z", -45f, "time", 0.5f, "easeType", iTween.EaseType.easeInOutQuad));
		// "item22" is looked up by name each time it is needed.
		iTween.MoveBy (GameObject.Find ("item22"), iTween.Hash ("z", 0.65f, "time", 1.5f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "tBoxMove2Finished", "oncompletetarget", this.gameObject));
		// The sound comes at 1.3 s, inside item22's 1.5 s move and before tBoxMove2Finished.
		StartCoroutine ("playLastSE");
	}

	private IEnumerator playLastSE(){
		yield return new WaitForSeconds (1.3f);
		SoundController.Instance.PlaySE ("magic-cure4");
	}

	//絵画一旦アウト
	private void tBoxMove2Finished(){
		stagePanelManager.picBoardDown ();
	}

	//初期座標に戻す
	public void tBoxMoveToDefPos(){
		this.transform.position = tBoxDefPos;
		tBoxCap.transform.position = tBoxCapDefPos;
	}
}
