/*
 * Runs a flag-signal puzzle at one camera spot. A click moves the camera there, and while a puzzle
 * is active, values pushed in through inputSignalGimmickNo are compared with one of three answer
 * sequences. Start picks which puzzle is active from saved flags. A solved puzzle saves its flag,
 * opens a key ring in the Animator and shakes the matching key. stopMissAnim, keyRingOpened and
 * getKey clear Animator bools or restart the rotating objects after the animations. The collider
 * is on only at camera level 0.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class SignalObjManager : MonoBehaviour, IPointerDownHandler, IPointerClickHandler {

	// 信号のあるカメラ座標
	private static Vector3 cPos = new Vector3 (2.69f, 1.8f, 4.5f);
	private static Vector3 cAngles = new Vector3 (0f, 90f, 0f);
	private static float cFieldOfView = 60f;

	// 信号のある位置のスプリットビューのカメラ座標
	private static Vector3 cSBPos = new Vector3 (-3.35f, 1.54f, 1.25f);
	private static Vector3 cSBAngles = new Vector3 (0f, 90f, 0f);
	private static float cSBFieldOfView = 93f;

	public GameMainManager gameMainManager;
	public MainCameraManager mainCameraManager;

	private Animator signalAnim;

	public GameObject signalPlate1;
	public GameObject signalPlate2;
	public GameObject signalPlate3;

	/// <summary>
	/// Only passed to checkSelectedObj; the click handler passes a literal false to moveCameraPos.
	/// </summary>
	private bool isSwipable = false;

	/// <summary>
	/// Set by activateSignalGimmick and disactivateSignalGimmick and read through
	/// returnIsInputAvailable; serialized so it shows in the inspector.
	/// </summary>
	[SerializeField]
	private bool isInputAvailable = false;
	/// <summary>
	/// -1 when no puzzle is active; otherwise 0 to 2, indexing ansNo and choosing the plate, flag
	/// and key used on success.
	/// </summary>
	private int activeGimmickNo = -1;
	/// <summary>
	/// Collects one value per input; cleared on activation and after every full-length attempt,
	/// right or wrong.
	/// </summary>
	private List<int> inputNo = new List<int>();

	/// <summary>
	/// Row 0, 1 and 2 belong to puzzles 0, 1 and 2. Their lengths (6, 5, 6) decide after how many
	/// inputs an attempt is judged.
	/// </summary>
	private int[][] ansNo = // 正解の手旗信号
		new int[3][]{
			new int[6]{ 3, 2, 2, 1, 1, 2 },
			new int[5]{ 2, 3, 2, 1, 3 },
			new int[6]{ 1, 1, 3, 1, 2, 3 }
		};


	void Awake () {
		// アニメーション
		signalAnim = GetComponent<Animator>();

		// デリゲート追加
		NotificationCenter.DefaultCenter.AddObserver(this, "initialSetUp");
		NotificationCenter.DefaultCenter.AddObserver(this, "cameraPosLevelChanged");
	}

	void Start () {

		// Puzzles are checked from 2 down to 0, and the first whose start flag is above 0 and
		// finish flag is 0 becomes active: flags 61/63 for 2, 21/23 for 1, 2/4 for 0. If its
		// solved flag (64, 22 or 3) is already set, the ring is shown open and input is turned off
		// again. If no branch matches, no puzzle is active.
		if(FlagManager.Instance.gimmickFlagNo[61]>0 &&
		   FlagManager.Instance.gimmickFlagNo[63]==0 ) // ポスト3の鍵リングが開いていない場合
		{
			activateSignalGimmick(2);
			if(FlagManager.Instance.gimmickFlagNo[64]>0){
				signalAnim.SetBool("isKeyRing3Opened",true);
				disactivateSignalGimmick();
			}
		}else if(FlagManager.Instance.gimmickFlagNo[21]>0 &&
		         FlagManager.Instance.gimmickFlagNo[23]==0 ) // ポストの鍵リングが開いていない場合
		{
			activateSignalGimmick(1);
			if(FlagManager.Instance.gimmickFlagNo[22]>0){
				signalAnim.SetBool("isKeyRing2Opened",true);
				disactivateSignalGimmick();
			}
		}else if(FlagManager.Instance.gimmickFlagNo[2]>0 &&
		         FlagManager.Instance.gimmickFlagNo[4]==0 ) // 電話室ポストの鍵リングが開いていない場合
		{
			activateSignalGimmick(0);
			if(FlagManager.Instance.gimmickFlagNo[3]>0){
				signalAnim.SetBool("isKeyRing1Opened",true);
				disactivateSignalGimmick();
			}
		}
	}


	// ポインタが下がった時0
	public void OnPointerDown (PointerEventData _eventData) {
		gameMainManager.checkSelectedObj(isSwipable);
	}

	// ポインタクリック時
	public void OnPointerClick (PointerEventData _eventData)  {
		// Split view is stored for level 0 and the signal view for level 1, then the camera moves
		// to level 1.
		if(gameMainManager.checkGameStatus()){
			// スプリットビューカメラ位置セット
			mainCameraManager.setCameraInfo(cSBPos, cSBAngles, cSBFieldOfView, 0);
			// カメラ位置セット
			mainCameraManager.setCameraInfo(cPos, cAngles, cFieldOfView, 1);
			// カメラ移動
			mainCameraManager.moveCameraPos(false, 1);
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
		// 信号のカメラにいるときはコライダーを適用したい
		if(mainCameraManager.checkCameraPosLevel () == 0){
			GetComponent<Collider>().enabled = true;
		}else{
			GetComponent<Collider>().enabled = false;
		}
	}


	// ===============================
	// 手旗信号機能
	public bool returnIsInputAvailable(){
		return isInputAvailable;
	}

	// 手旗信号をつける
	public void activateSignalGimmick(int _gimmickNo){
		// Activation turns input on and drops any earlier inputs. It shows only the plate for this
		// puzzle; a number outside 0 to 2 leaves the plates as they are but still sets the active
		// number and starts the blinking.
		isInputAvailable = true;
		activeGimmickNo = _gimmickNo;
		inputNo.Clear();
		switch(_gimmickNo){
		case 0:
			signalPlate1.SetActive(true);
			signalPlate2.SetActive(false);
			signalPlate3.SetActive(false);
			break;
		case 1:
			signalPlate1.SetActive(false);
			signalPlate2.SetActive(true);
			signalPlate3.SetActive(false);
			break;
		case 2:
			signalPlate1.SetActive(false);
			signalPlate2.SetActive(false);
			signalPlate3.SetActive(true);
			break;
		default:
			break;
		}
		
		// 点滅開始
		signalAnim.SetBool("isBtnActive",true);
	}

	// 信号の立つ音
	public void playSignalStandSE(){
		// The sound plays only while puzzle 0 is active.
		if(activeGimmickNo == 0)
			SoundController.Instance.PlaySE("punch-swing1");
	}

	// 手旗信号解除
	public void disactivateSignalGimmick(){
		// Does not hide the plate or stop the blinking; getKey sets isBtnActive back to false.
		isInputAvailable = false;
		activeGimmickNo = -1;
	}

	// 手旗信号のひっかっけをいれて判定する
	public void inputSignalGimmickNo(int _val){
		// An attempt is judged when the count reaches the active answer's length. For puzzle 1,
		// inputs 2,3,2,1,3 give 5 matches out of 5 and succeed. Inputs 2,3,2,1,1 give 4 matches
		// and fail. Either way the list is cleared, so the next input starts a new attempt.
		inputNo.Add(_val);

		if(inputNo.Count == ansNo[activeGimmickNo].Length){ // 入力された手旗信号と正解の手旗信号の桁数が合っていれば判定
			// 回転中のオブジェをとめる
			gameMainManager.objAnimationOn();

			// 判定
			int correctNum = 0;
			for(int i=0; i<ansNo[activeGimmickNo].Length; i++){
				if(inputNo[i] == ansNo[activeGimmickNo][i])
					correctNum++;
			}

			// Success needs every position to match; order matters, not just the set of values.
			if(correctNum == ansNo[activeGimmickNo].Length){ // 解答は合っていた時
				StartCoroutine ("playSuccessSE");
				// アニメーション
				switch(activeGimmickNo){
				case 0: // ポストの場合
					FlagManager.Instance.saveGimmickFlag(3,1);
					signalAnim.SetBool("isKeyRing1Opened",true);
					// The key object is looked up by name at this moment and shaken after a 0.3 s
					// delay.
					iTween.ShakePosition(GameObject.Find("key1"), iTween.Hash("x",0.01f,"y",0.01f,"z",0.01f, "delay",0.3f,"time",1f, "easeType",iTween.EaseType.easeInOutQuad));
					break;
				case 1: // ポストの場合
					FlagManager.Instance.saveGimmickFlag (22, 1);
					signalAnim.SetBool ("isKeyRing2Opened", true);
					iTween.ShakePosition(GameObject.Find("key2"), iTween.Hash("x",0.01f,"y",0.01f,"z",0.01f, "delay",0.3f,"time",1f, "easeType",iTween.EaseType.easeInOutQuad));
					break;
				case 2: // ポストの場合
					FlagManager.Instance.saveGimmickFlag (64, 1);
					signalAnim.SetBool ("isKeyRing3Opened", true);
					iTween.ShakePosition(GameObject.Find("key3"), iTween.Hash("x",0.01f,"y",0.01f,"z",0.01f, "delay",0.3f,"time",1f, "easeType",iTween.EaseType.easeInOutQuad));
					break;
				default:
					break;
				}

				// Runs after the switch, because the switch still needs activeGimmickNo before it
				// becomes -1.
				disactivateSignalGimmick(); // 解除

			}else{ // 解答間違いの時
				// isMissed stays true until stopMissAnim clears it.
				signalAnim.SetBool("isMissed",true);
				// SE
				StartCoroutine ("playNgSE");
			}
			inputNo.Clear();
		}
	}


	// 成功SE
	IEnumerator playSuccessSE(){
		// Waits half a second so the sound follows the start of the animation.
		yield return new WaitForSeconds (0.5f);
		
		SoundController.Instance.PlaySE("decision8");
	}
	// 失敗SE
	IEnumerator playNgSE(){
		yield return new WaitForSeconds (0.5f);
		
		SoundController.Instance.PlaySE("cancel3");
	}
	
	// 開き終了
	public void keyRingOpened(){
		// 回転中のオブジェ回る
		gameMainManager.objAnimationOff();
	}

	// 間違いのアニメ終了のデリゲート
	public void stopMissAnim(){
		// Clearing isMissed lets the miss animation play again on the next wrong attempt.
		// objAnimationOff restarts the objects stopped when the attempt was judged.
		signalAnim.SetBool("isMissed",false);

		// 回転中のオブジェを回す
		gameMainManager.objAnimationOff();
	}
	
	// 手旗リングを開ける
	public void getKey(int _val){
		// Clears the opened bool only for the given ring; any value stops the blinking.
		switch(_val){
		case 0:
			signalAnim.SetBool("isKeyRing1Opened",false);
			break;
		case 1:
			signalAnim.SetBool("isKeyRing2Opened",false);
			break;
		case 2:
			signalAnim.SetBool("isKeyRing3Opened",false);
			break;
		default:
			break;
		}
		signalAnim.SetBool("isBtnActive",false);
	}


}
