/*
 * Runs a box puzzle that opens once four panels show the right numbers. A click while the camera
 * is at level 2 lowers the box. When the puzzle is still unsolved, the box then posts
 * "boxRmoveForward", which lets the panels take clicks. Each panel reports its number through
 * setBoxRpanelVal, and checkAns compares the four values with ansVal. When they match, flag 46 is
 * saved and the box plays its opening animation. Camera changes go through changeMyCollider, and
 * leaving level 2 puts a lowered box back in the pose captured by initialSetUp.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class BoxRManager : MonoBehaviour, IPointerDownHandler, IPointerClickHandler {
	public GameMainManager gameMainManager;
	public MainCameraManager mainCameraManager;
	private bool isSwipable = false;
	/// <summary>
	/// Last number reported by each panel, indexed by panel ID. It starts at 1 because a panel
	/// whose saved value is 1 is never spun at start-up and so never reports.
	/// </summary>
	private int[] inputVal = new int[]{1,1,1,1};
	private int[] ansVal = new int[]{2,1,0,3};

	/// <summary>
	/// 0 while the box is in place and 1 once it has been clicked and lowered. checkAns only runs
	/// at 1.
	/// </summary>
	private int boxStatus = 0;
	private Vector3 boxPos;
	private Vector3 boxRot;
	private Vector3 capRot;
	public GameObject boxRcap;
	public int shelfCornerID = 0;

	void Awake(){
		NotificationCenter.DefaultCenter.AddObserver (this, "initialSetUp");
		NotificationCenter.DefaultCenter.AddObserver (this, "cameraPosLevelChanged");
	}

	//オブジェクトがクリックされた
	public void OnPointerDown(PointerEventData _eventData){
		gameMainManager.checkSelectedObj (isSwipable);
	}

	public void OnPointerClick(PointerEventData _eventData){//クリック
		// The boxStatus check ignores further clicks until changeMyCollider sets the status back
		// to 0.
		if (gameMainManager.checkGameStatus () && boxStatus == 0) {
			boxStatus++;
			gameMainManager.objAnimationOn ();
			iTween.MoveBy (this.gameObject, iTween.Hash ("y", -0.8f, "time", 0.5f, "easeType", iTween.EaseType.easeOutQuad, "oncomplete", "moveForwardFinished", "oncompletetarget", this.gameObject));
		}
	}

	//カメラポジション変更受信
	private void cameraPosLevelChanged(){
		changeMyCollider ();
	}	

	//初期化
	private void initialSetUp(){
		changeMyCollider ();
		boxStatus = 0;
		// The pose captured here is what setBoxRdefPos restores when the camera leaves level 2.
		boxPos = this.gameObject.transform.position;
		boxRot = this.gameObject.transform.eulerAngles;
		capRot = boxRcap.transform.eulerAngles;
	}

	//---------
	// 自身の状態
	//--------

	//自身のコライダー状態を切り替える
	private void changeMyCollider(){
		// At level 2 the collider is only ever switched on, and only when flag 39 is 0 and flag 40
		// equals shelfCornerID. Otherwise it keeps whatever state it already had.
		if (mainCameraManager.checkCameraPosLevel () == 2) {
			if(FlagManager.Instance.gimmickFlagNo[39]==0 && FlagManager.Instance.gimmickFlagNo[40]==shelfCornerID){
				this.GetComponent<Collider> ().enabled = true;
			}
		} else {
			this.GetComponent<Collider> ().enabled = false;

			// A box that was lowered goes back to its captured pose, so the next visit starts
			// again from status 0.
			if (boxStatus != 0) {
				boxStatus = 0;
				setBoxRdefPos ();
			}
		}
	}

	//パネルのイベント指示
	public void setBoxRpanelVal(int _panelID, int _panelVal){
		// Panel IDs 0 to 3 map to flags 42 to 45 and to inputVal indexes 0 to 3.
		FlagManager.Instance.saveGimmickFlag (42 + _panelID, _panelVal);
		inputVal [_panelID] = _panelVal;
		if (mainCameraManager.checkCameraPosLevel () == 2 && boxStatus == 1) {//一応
			checkAns ();
		}
	}

	//答えがあってるのか判定
	private void checkAns(){
		int correctNum = 0;
		for (int i = 0; i < ansVal.Length; i++) {
			if (inputVal [i] == ansVal [i]) {
				correctNum++;
			}
		}

		// Example: inputs {2,1,0,3} give correctNum 4 and open the box, while {2,1,0,1} give 3 and
		// nothing happens.
		if (correctNum == ansVal.Length) {
			FlagManager.Instance.saveGimmickFlag (46, 1);
			SoundController.Instance.PlaySE ("decision8");
			boxRclearAnim ();
			this.GetComponent<Collider> ().enabled = false;
		}
	}

	//クリアアニメーション
	private void boxRclearAnim(){
		gameMainManager.objAnimationOn ();
		// Only the move carries the completion callback. Both rotations share its 0.3 s delay and
		// 0.5 s length, so all three finish together.
		iTween.MoveBy (this.gameObject, iTween.Hash ("y", 0.2f, "time", 0.5f, "delay", 0.3f, "easeType", iTween.EaseType.easeOutQuad, "oncomplete", "boxRclearAnimFinished", "oncompletetarget", this.gameObject));
		iTween.RotateAdd (this.gameObject, iTween.Hash ("x", 50f, "time", 0.5f, "delay", 0.3f, "easeType", iTween.EaseType.easeInOutQuad));
		iTween.RotateAdd (boxRcap, iTween.Hash ("x", -100f, "time", 0.5f, "delay", 0.3f, "easeType", iTween.EaseType.easeInOutQuad));	
	}

	//クリアアニメーション完了
	private void boxRclearAnimFinished(){
		gameMainManager.objAnimationOff ();
	}

	//陳列棚を初期座標に戻す
	private void setBoxRdefPos(){
		this.transform.position = boxPos;
		this.transform.eulerAngles = boxRot;
		boxRcap.transform.eulerAngles = capRot;
	}

	//立てる
	private void moveForwardFinished(){
		// If the puzzle was already solved (flag 46), the box skips the panels and plays the
		// opening animation straight away; boxRclearAnimFinished then releases the lock.
		if (FlagManager.Instance.gimmickFlagNo [46] == 0) {
			// This notification turns on the panels' colliders, which their own changeMyCollider
			// otherwise keeps off.
			sendNotification ();
			gameMainManager.objAnimationOff ();
		} else {
			this.GetComponent<Collider> ().enabled = false;
			boxRclearAnim ();
		}
	}

	private void sendNotification(){
		NotificationCenter.DefaultCenter.PostNotification (this, "boxRmoveForward");
	}
}
