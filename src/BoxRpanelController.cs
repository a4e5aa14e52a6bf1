/*
 * Drives one four-faced number panel on the box. The faces cycle through the values 0 to 3, and
 * the value of face 0 is reported to BoxRManager after each spin. The panel stays unclickable
 * until the "boxRmoveForward" notification arrives. At setup it records the faces' starting spots
 * and then spins until it matches the value saved in flags 42 and up.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class BoxRpanelController : MonoBehaviour, IPointerDownHandler, IPointerClickHandler {
	public GameMainManager gameMainManager;
	public MainCameraManager mainCameraManager;
	private bool isSwipable = false;
	public BoxRManager boxRmanager;
	public GameObject[] boxRpanels;
	public int boxRpanelID =0;
	private List<Vector3> panelPos = new List<Vector3>();
	private List<Vector3> panelRot = new List<Vector3>();

	//現在のパネルの数字
	private int[] cnt = new int[4];

	void Awake(){
		NotificationCenter.DefaultCenter.AddObserver (this, "initialSetUp");
		NotificationCenter.DefaultCenter.AddObserver (this, "cameraPosLevelChanged");
		NotificationCenter.DefaultCenter.AddObserver (this, "boxRmoveForward");
	}

	//オブジェクトがクリックされた
	public void OnPointerDown(PointerEventData _eventData){
		gameMainManager.checkSelectedObj (isSwipable);
	}

	public void OnPointerClick(PointerEventData _eventData){//クリック
		if (gameMainManager.checkGameStatus () && FlagManager.Instance.gimmickFlagNo[46]==0) {
			rotateBoxRpanel ();
			SoundController.Instance.PlaySE ("rice-cooker-open1");
		}
	}

	//カメラポジション変更受信
	private void cameraPosLevelChanged(){
		changeMyCollider ();
	}	

	//初期化
	private void initialSetUp(){
		changeMyCollider ();
		cnt [0] = 1;
		cnt [1] = 2;
		cnt [2] = 3;
		cnt [3] = 0;
		// Slot i is the starting local pose of the face whose cnt is i; panelPos[cnt[i]] later picks
		// the destination.
		for(int i=0; i<boxRpanels.Length; i++){
			panelPos.Add (boxRpanels [System.Array.IndexOf (cnt, i)].transform.localPosition);
			panelRot.Add (boxRpanels [i].transform.localEulerAngles);
		}

		// The coroutine starts only after panelPos is filled, because every spin reads its
		// destinations from it.
		StartCoroutine ("initBoxRpanel");
	}

	//---------
	// 自身の状態
	//--------

	//自身のコライダー状態を切り替える
	private void changeMyCollider(){
		// The collider is turned off at setup and on every camera change. Only boxRmoveForward
		// turns it back on.
		this.GetComponent<Collider> ().enabled = false;
	}

	//立てる
	private void boxRmoveForward(){
		this.GetComponent<Collider> ().enabled = true;
	}
		
	//---
	//数字を連続で回転
	//---
	private void rotateBoxRpanel(){
		gameMainManager.objAnimationOn ();

		// Example: {1,2,3,0} becomes {2,3,0,1}, so face 0 moves to panelPos[2], which is the
		// starting spot of face 1.
		for (int i = 0; i < cnt.Length; i++) {
			if (cnt [i] == 3) {
				cnt [i] = 0;
			} else {
				cnt [i]++;
			}
		}

		// All four tweens last 0.3 s, so the single callback on face 0 covers the whole set.
		iTween.MoveTo (boxRpanels [0], iTween.Hash ("position", panelPos [cnt [0]], "time", 0.3f, "easeType", iTween.EaseType.easeInOutQuad, "isLocal", true, "oncomplete", "boxRpanelAnimFinished", "oncompletetarget", this.gameObject));
		iTween.MoveTo (boxRpanels [1], iTween.Hash ("position", panelPos [cnt [1]], "time", 0.3f, "easeType", iTween.EaseType.easeInOutQuad, "isLocal", true));
		iTween.MoveTo (boxRpanels [2], iTween.Hash ("position", panelPos [cnt [2]], "time", 0.3f, "easeType", iTween.EaseType.easeInOutQuad, "isLocal", true));
		iTween.MoveTo (boxRpanels [3], iTween.Hash ("position", panelPos [cnt [3]], "time", 0.3f, "easeType", iTween.EaseType.easeInOutQuad, "isLocal", true));

		//1か3の数字は回転
		for (int i = 0; i < boxRpanels.Length; i++) {
			// Faces whose new number is 1 or 3 flip 180 degrees about x. With {2,3,0,1}, faces 1
			// and 3 flip.
			if (cnt [i] % 2 == 1) {//1か3
				iTween.RotateAdd (boxRpanels [i], iTween.Hash ("x", -180f, "time", 0.3f, "easeType", iTween.EaseType.easeInOutQuad));
			}
		}
	}

	private void boxRpanelAnimFinished(){
		gameMainManager.objAnimationOff ();
		boxRmanager.setBoxRpanelVal (boxRpanelID, cnt[0]);//0番目
	}

	//ゲーム開始時に数字を合わせておく
	private IEnumerator initBoxRpanel(){
		// cnt[0] starts at 1 and rises by one per spin. A saved 0 therefore needs three spins (1,
		// 2, 3, 0), a 2 needs one, a 3 needs two and a 1 needs none. The 0.4 s waits outlast each
		// 0.3 s spin, and every finished spin also reports to BoxRManager.
		switch (FlagManager.Instance.gimmickFlagNo [42 + boxRpanelID]) {
		case 0:
			rotateBoxRpanel();
			yield return new WaitForSeconds (0.4f);
			rotateBoxRpanel();
			yield return new WaitForSeconds (0.4f);
			rotateBoxRpanel();
			yield return new WaitForSeconds (0.4f);
			break;
		case 1:
			break;
		case 2:
			rotateBoxRpanel();
			yield return new WaitForSeconds (0.4f);
			break;
		case 3:
			rotateBoxRpanel();
			yield return new WaitForSeconds (0.4f);
			rotateBoxRpanel();
			yield return new WaitForSeconds (0.4f);
			break;
		}
	}
}
