/*
 * Controls the telephone plate in two steps by camera level. From level 1 a click zooms to level 2
 * and clears any dialed digits. At level 2 a click fits or removes the gear item (item 17).
 * Fitting saves flag 53, shows the dial buttons and has TelephoneManager find the gear. Removing
 * returns the item, clears flag 53 and hides the buttons. Notifications keep the collider on at
 * levels 1 and 2, and show the buttons at level 2 while the gear is in and the puzzle is unsolved.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TelephonePlateController : MonoBehaviour, IPointerDownHandler, IPointerClickHandler {

	// 電話機のあるカメラ座標
	private static Vector3 cPos = new Vector3 (-3.311f, 1.639f, -0.478f);
	private static Vector3 cAngles = new Vector3 (0f, 270f, 0f);
	private static float cFieldOfView = 60f;

	// 戻った時のカメラ位置
	private static Vector3 cSBPos = new Vector3 (-2.39f, 1.72f, -0.505f);
	private static Vector3 cSBAngles = new Vector3 (0f, 270f, 0f);
	private static float cSBFieldOfView = 60f;


	public GameMainManager gameMainManager;
	public MainCameraManager mainCameraManager;
	public ItemManager itemManager;
	public RoomItemManager roomItemManager;

	public GameObject telBtns;

	public TelephoneManager telephoneManager;

	public bool isSwipable = false;

	void Awake () {
		// デリゲート追加
		NotificationCenter.DefaultCenter.AddObserver(this, "initialSetUp");
		NotificationCenter.DefaultCenter.AddObserver(this, "cameraPosLevelChanged");
	}

	// ポインタが下がった時
	public void OnPointerDown (PointerEventData _eventData) {
		gameMainManager.checkSelectedObj(isSwipable);
	}
	
	// ポインタクリック時
	public void OnPointerClick (PointerEventData _eventData) {
		// Read before the status check so both branches use the level from the moment of the
		// click.
		int camPosLevel = mainCameraManager.checkCameraPosLevel ();
		if(gameMainManager.checkGameStatus()){
			if(camPosLevel == 1){
				// スプリットビューカメラ位置セット
				mainCameraManager.setCameraInfo(cSBPos, cSBAngles, cSBFieldOfView, 1);
				// カメラ位置セット
				mainCameraManager.setCameraInfo(cPos, cAngles, cFieldOfView, 2);
				// カメラ移動
				mainCameraManager.moveCameraPos(isSwipable, 2);

				// Clears digits so that numbers dialed before the zoom do not count toward the
				// next attempt.
				telephoneManager.resetTelNo();

			}else if(camPosLevel == 2){
				// Fitting needs flag 53 at 0, item 17 selected and itemUse succeeding. If any
				// fails, nothing happens.
				if(FlagManager.Instance.gimmickFlagNo[53]==0 && itemManager.checkSelectedItemNo(17)){ // 歯車を選択していたら
					if(itemManager.itemUse(17)){ // 電話機に歯車をはめる
						FlagManager.Instance.saveGimmickFlag(53,1);
						// アイテムの数を渡す
						roomItemManager.setRoomItem(17,false);
						// SE
						SoundController.Instance.PlaySE("go-piece1");

						telBtns.SetActive(true);
						telephoneManager.setTelGear();

					}
				}else if( FlagManager.Instance.gimmickFlagNo[53]>0 ){
					// Removal runs whenever the gear is fitted, regardless of flag 54. The item
					// goes back to the box, the flag is cleared and the placed room object is
					// removed.
					itemManager.itemGet(17); // アイテムボックスに入れる
					FlagManager.Instance.saveGimmickFlag(53,0);

					telephoneManager.removeTelGear();
					roomItemManager.destroyRoomObj(17); // 置いてある場合は消す

					// テレフォンボタンを不活性にする
					telBtns.SetActive(false);
				}
			}
		}
	}
	
	// カメラ位置変更のデリゲート
	void cameraPosLevelChanged () {
		changeMyCollider();
	}
	
	// 部屋を閉じたときのデリゲート
	void initialSetUp () {
		changeMyCollider();

		// Runs after changeMyCollider and sets the buttons again from the flags and the level, so
		// a room reset always ends with them shown or hidden.
		if(FlagManager.Instance.gimmickFlagNo[54]==0
		   && FlagManager.Instance.gimmickFlagNo[53]>0
		   && mainCameraManager.checkCameraPosLevel()==2 ){
			telBtns.SetActive(true);
		}else{
			telBtns.SetActive(false);
		}
	}
	
	// コライダーの取得、削除
	void changeMyCollider () { // 電話機のところにいるときはコライダーを適用したい
		int camPosLevel = mainCameraManager.checkCameraPosLevel ();
		if(camPosLevel == 1 || camPosLevel == 2){
			GetComponent<Collider>().enabled = true;

			// テレフォンボタンの表示、非表示
			if(camPosLevel == 2){
				// At level 2 this branch only turns the buttons on; hiding them there is left to
				// the click handler and initialSetUp.
				if(FlagManager.Instance.gimmickFlagNo[54]==0 && FlagManager.Instance.gimmickFlagNo[53]>0){
					telBtns.SetActive(true);
				}
			}else{
				telBtns.SetActive(false);
			}

		}else{
			GetComponent<Collider>().enabled = false;
		}
	}
}
