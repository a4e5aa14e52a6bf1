/*
 * Makes a shelf section a click target that records which section was checked and moves the camera
 * one level deeper. Camera-level and room-reset notifications switch its collider on or off.
 * Whether it turns on depends on the side and on saved flags.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ShelfCornerController : MonoBehaviour, IPointerDownHandler, IPointerClickHandler {

	public GameMainManager gameMainManager;
	public MainCameraManager mainCameraManager;

	/// <summary>
	/// Passed both to checkSelectedObj on pointer down and to moveCameraPos on click.
	/// </summary>
	public bool isSwipable = false;
	
	// カメラをここに移動
	public Vector3 cPos;
	public Vector3 cAngles;
	public float cFieldOfView;
	
	// カメラをここから動かす
	public Vector3 cSBPos;
	public Vector3 cSBAngles;
	public float cSBFieldOfView;

	// 左右どちらか
	public bool isLeft;

	// 古書店の中でその棚段はどこか
	public int shelfCornerID;

	// どのカメラポジションにいるか、このクラスはいつも1にいる想定
	private int myCameraPosLevel = 1; 

	/// <summary>
	/// The registered names match the private methods below, which both end in changeMyCollider.
	/// </summary>
	void Awake () {
		// デリゲート追加
		NotificationCenter.DefaultCenter.AddObserver(this, "initialSetUp");
		NotificationCenter.DefaultCenter.AddObserver(this, "cameraPosLevelChanged");
	}

	// ポインタが下がった時0
	public void OnPointerDown (PointerEventData _eventData) {
		gameMainManager.checkSelectedObj(isSwipable);
	}

	// ポインタクリック時
	public void OnPointerClick (PointerEventData _eventData) {
		// Flag 40 is set to this section's ID. The split-view position is then stored for
		// myCameraPosLevel and the close view for the next level (1 and 2 here), before
		// moveCameraPos is asked to go to level 2.
		if(gameMainManager.checkGameStatus()){
			// 確認した棚段、フラグ保存
			FlagManager.Instance.saveGimmickFlag(40, shelfCornerID);

			// スプリットビューカメラ位置セット
			mainCameraManager.setCameraInfo(cSBPos, cSBAngles, cSBFieldOfView, myCameraPosLevel);
			// カメラ位置セット
			mainCameraManager.setCameraInfo(cPos, cAngles, cFieldOfView, myCameraPosLevel+1);
			// カメラ移動
			mainCameraManager.moveCameraPos(isSwipable, myCameraPosLevel+1);
		}
	}

	// カメラ位置変更のデリゲート
	void cameraPosLevelChanged () {
		changeMyCollider();
	}

	// 部屋を閉じたときのデリゲート
	void initialSetUp () {
		changeMyCollider();
	}

	// コライダーの取得、削除
	void changeMyCollider () {
		// カメラのカメラにいるときはコライダーを適用したい
		if(mainCameraManager.checkCameraPosLevel () == myCameraPosLevel){
			// A left section turns on while flag 38 is 0. A right section needs flag 39 at 0 and
			// flag 37 above 0. If neither holds at this level, the collider keeps the state it
			// already had.
			if(isLeft && FlagManager.Instance.gimmickFlagNo[38]==0){
				GetComponent<Collider>().enabled = true;
			}else if(!isLeft && FlagManager.Instance.gimmickFlagNo[39]==0 && FlagManager.Instance.gimmickFlagNo[37]>0){
				GetComponent<Collider>().enabled = true;
			}
		}else{
			// Any other camera level turns the collider off, whatever the flags.
			GetComponent<Collider>().enabled = false;
		}
	}

}
