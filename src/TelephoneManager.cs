/*
 * Runs a rotary-dial telephone puzzle. Each digit passed to setTelephoneBtnVal turns the gear out
 * and back with iTween, and the completion callback compares the digits gathered so far with a
 * stored seven-digit number. A correct number saves flag 54, moves the camera and plays the bell,
 * speaker cap and stick animations. A wrong one clears the digits and shakes the gear. setTelGear
 * must find the gear object before a digit is dialed. The collider is on only at camera level 0.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class TelephoneManager : MonoBehaviour , IPointerDownHandler, IPointerClickHandler {

	// 電話機のあるカメラ座標
	private static Vector3 cPos = new Vector3 (-2.39f, 1.72f, -0.505f);
	private static Vector3 cAngles = new Vector3 (0f, 270f, 0f);
	private static float cFieldOfView = 60f;

	// 電話機のある位置のスプリットビューのカメラ座標
	private static Vector3 cSBPos = new Vector3 (3.35f, 1.54f, 1.25f);
	private static Vector3 cSBAngles = new Vector3 (0f, 270f, 0f);
	private static float cSBFieldOfView = 93f;


	public GameMainManager gameMainManager;
	public MainCameraManager mainCameraManager;

	public bool isSwipable = false;

	/// <summary>
	/// Null until setTelGear finds it; removeTelGear sets it back to null when the gear is taken
	/// out.
	/// </summary>
	private GameObject telGear; // 回る歯車
	public GameObject telBell; // 電話の上に出てくるベルのオブジェ
	public GameObject telSpeaker; // 電話の下の拡声器
	public GameObject telSpeakerCap; // 電話の下の拡声器についている上下するオブジェ
	public GameObject capStick1, capStick2,capStick3,capStick4; // 拡声器のオブジェを支える棒
	
	/// <summary>
	/// Grows by one per button press and is cleared by a wrong answer or resetTelNo.
	/// </summary>
	private List<int> inputNo = new List<int>();

	/// <summary>
	/// Seven digits; checkAnsNo judges only when exactly seven have been entered.
	/// </summary>
	private int[] ansNo = // 正解の電話番号
		new int[7]{ 7,4,9,3,5,0,2 };
	
	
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
	public void OnPointerClick (PointerEventData _eventData)  {
		// Split view for level 0 and phone view for level 1, then a move to level 1.
		if(gameMainManager.checkGameStatus()){
			// スプリットビューカメラ位置セット
			mainCameraManager.setCameraInfo(cSBPos, cSBAngles, cSBFieldOfView, 0);
			// カメラ位置セット
			mainCameraManager.setCameraInfo(cPos, cAngles, cFieldOfView, 1);
			// カメラ移動
			mainCameraManager.moveCameraPos(isSwipable, 1);
		}
	}
	
	// カメラ位置変更のデリゲート
	void cameraPosLevelChanged () {
		changeMyCollider();
	}
	
	// 部屋を閉じたときのデリゲート
	void initialSetUp () {
		changeMyCollider();

		// Restores state after a room reset: flag 53 means the gear is fitted, so it is looked up
		// again. Flag 54 means solved, so the speaker cap and sticks are set straight away without
		// the bell shake.
		if(FlagManager.Instance.gimmickFlagNo[53]>0){ // 電話機の歯車を取得していたら
			setTelGear();
		}
		if(FlagManager.Instance.gimmickFlagNo[54]>0){ // 電話機が解決していたら
			telBellAnimFinished();
		}
	}
	

	// コライダーの取得、削除
	void changeMyCollider () {
		// 電話機==0のところにいるときはコライダーを適用したい
		if(mainCameraManager.checkCameraPosLevel () == 0){
			GetComponent<Collider>().enabled = true;
		}else{
			GetComponent<Collider>().enabled = false;
		}
	}

	// =================================================
	// 電話機の操作
	// 押し込んだ時
	public void setTelephoneBtnVal(int _btnID){
		// The digit is stored before the spin, but judging waits until both spin halves finish.
		// objAnimationOn here pairs with objAnimationOff in gearMove2Finished.
		inputNo.Add(_btnID);
		// 回転中のオブジェを止める
		gameMainManager.objAnimationOn();

		// 歯車を回転
		rotateTelGear(_btnID);
	}

	// ======================
	// 歯車回す
	// 歯車オブジェ取得
	public void setTelGear(){
		// GameObject.Find returns only an active object with this name, or null if none exists.
		telGear = GameObject.Find("telephoneGear");
	}
	public void removeTelGear(){
		telGear = null;
	}

	// 歯車回す
	private void rotateTelGear(int _telNo){
		// Digit n turns (10-n)*36 degrees, so 3 gives 252 and 9 gives 36; digit 0 uses 35.
		float telGearAngle;
		if(_telNo == 0) // 10の場合
			telGearAngle = 35f;
		else
			telGearAngle = (10-_telNo)*36f;

		// Rotates by minus the angle and passes the angle on, so gearMove1Finished turns it back
		// by the same amount and the gear ends where it started.
		iTween.RotateAdd(telGear, iTween.Hash("z", -telGearAngle, "time", 0.5f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "gearMove1Finished", "oncompleteparams", telGearAngle, "oncompletetarget", gameObject));
	}
	// 歯車回転終了のデリゲート
	private void gearMove1Finished(float _gearAngle){
		// Second half of the swing; its callback triggers the answer check.
		iTween.RotateAdd(telGear, iTween.Hash("z", _gearAngle, "time", 0.5f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "gearMove2Finished", "oncompletetarget", gameObject));
	}
	// 歯車の回転2回目終了のデリゲート
	private void gearMove2Finished(){
		// 回転中のオブジェを回す
		gameMainManager.objAnimationOff();
		// The check runs only after the gear has returned, so results never overlap a spin.
		checkAnsNo();
	}

	// 失敗パフォーマンス
	private void gearWrongAnsAnim(){
		// Shakes the gear after a 0.4 s delay; gearWrongAnsFinished then restarts the rotating
		// objects stopped in checkAnsNo.
		iTween.ShakePosition(telGear, iTween.Hash("y",0.01f,"z",0.01f, "time",1f, "delay",0.4f, "easeType",iTween.EaseType.easeInOutQuad, "oncomplete", "gearWrongAnsFinished", "oncompletetarget", gameObject));
	}
	// 失敗パフォーマンス終了のデリゲート
	private void gearWrongAnsFinished(){
		// 回転中のオブジェを回す
		gameMainManager.objAnimationOff();
	}


	// telephoneのボタンで回す処理の番号入力のリセット
	public void resetTelNo(){
		inputNo.Clear();
	}
	
	
	// テレフォンボタンひっかっけ
	private void checkAnsNo(){
		// 判定
		int correctNum = 0;
		// Fewer than seven digits does nothing. correctNum counts matching positions, so
		// 7,4,9,3,5,0,1 gives 6 and fails.
		if(inputNo.Count == ansNo.Length){ // 入力された番号と正解の番号の桁数が合っていれば判定

			for(int i=0; i<ansNo.Length; i++){
				if(inputNo[i] == ansNo[i])
					correctNum++;
			}
			
			if(correctNum == ansNo.Length){ // 解答は合っていた時
				// Flag 54 is saved first, so the dial buttons and the plate's button display stop
				// offering input from here on.
				FlagManager.Instance.saveGimmickFlag (54,1);
				// 回転中のオブジェをとめる
				gameMainManager.objAnimationOn();

				// SE
				SoundController.Instance.PlaySE("decision8");

				// カメラ位置セット
				mainCameraManager.setCameraInfo(cSBPos, cSBAngles, cSBFieldOfView, 0);
				// カメラ位置セット
				mainCameraManager.setCameraInfo(cPos, cAngles, cFieldOfView, 1);
				// カメラ移動
				mainCameraManager.moveCameraPos(true, 1);
				// Called right after moveCameraPos is started, not after the move ends.
				gameMainManager.cameraStopped(); // カメラの移動が停止したら呼び出す

				// Only the bell shake has a callback; it chains to telBellAnimFinished, while the
				// speaker shakes alongside without one.
				iTween.ShakePosition(telBell, iTween.Hash("y",0.03f,"z",0.03f,"time",1f, "easeType",iTween.EaseType.easeInOutQuad, "oncomplete", "telBellAnimFinished", "oncompletetarget", gameObject));
				iTween.ShakePosition(telSpeaker, iTween.Hash("y",0.03f,"z",0.03f,"time",1f, "easeType",iTween.EaseType.easeInOutQuad));


			}else{ // 解答間違いの時
				// 番号リセット
				resetTelNo();

				// 回転中のオブジェをとめる
				gameMainManager.objAnimationOn();
				// Digits were already cleared above, so the next press starts a new seven-digit
				// attempt.
				gearWrongAnsAnim();	// パフォーマンス

				// SE
				SoundController.Instance.PlaySE("cancel3");
			}
		}
	}
	// 電話機のベルが出てくるパフォーマンス終了後のデリゲート
	private void telBellAnimFinished(){
		// Moves the speaker cap 0.1 back on z and turns each stick to local x and y 0. Only the
		// cap's completion restarts the rotating objects. Also called directly from initialSetUp.
		iTween.MoveBy(telSpeakerCap, iTween.Hash("z", -0.1f, "time", 0.5f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "telSpeakerAnimFinished", "oncompletetarget", gameObject));
		iTween.RotateTo(capStick1, iTween.Hash("x", 0f, "y", 0f, "time", 0.5f, "easeType", iTween.EaseType.easeInOutQuad, "islocal", true));
		iTween.RotateTo(capStick2, iTween.Hash("x", 0f, "y", 0f, "time", 0.5f, "easeType", iTween.EaseType.easeInOutQuad, "islocal", true));
		iTween.RotateTo(capStick3, iTween.Hash("x", 0f, "y", 0f, "time", 0.5f, "easeType", iTween.EaseType.easeInOutQuad, "islocal", true));
		iTween.RotateTo(capStick4, iTween.Hash("x", 0f, "y", 0f, "time", 0.5f, "easeType", iTween.EaseType.easeInOutQuad, "islocal", true));
	}
	// 電話機の下の拡声器出てくるパフォーマンス終了後のデリゲート
	private void telSpeakerAnimFinished(){
		// 回転中のオブジェを回す
		gameMainManager.objAnimationOff();
	}

}
