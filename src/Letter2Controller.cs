/*
 * Makes the letter clickable after the door is open and uses it to finish the game. Its collider
 * is enabled only at camera level 1 with flag 79 above zero. A click with flag 82 set calls
 * gameClearSetUp, then moves and turns the letter toward the camera. Once the move finishes, the
 * clear button is shown.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Letter2Controller : MonoBehaviour, IPointerDownHandler, IPointerClickHandler {

	public GameMainManager	gameMainManager;
	public MainCameraManager mainCameraManager;
	
	public bool isSwipable = false;
	
	void Awake () {
		NotificationCenter.DefaultCenter.AddObserver (this, "initialSetUp");
		NotificationCenter.DefaultCenter.AddObserver (this, "cameraPosLevelChanged");
	}
	
	/*---------------------------------------------------------------------*/
	// クリック時の判定
	public void OnPointerDown(PointerEventData _eventData) {
		gameMainManager.checkSelectedObj (isSwipable);
	}
	
	public void OnPointerClick(PointerEventData _eventData){
		if (gameMainManager.checkGameStatus ()) {
			if(FlagManager.Instance.gimmickFlagNo[82] > 0)
			{
				gameMainManager.gameClearSetUp();
				letterAnim();
			}
		}
	}
	
	/*---------------------------------------------------------------------*/	
	// 次のシーンへ移動後の処理
	// 移動後にイベントのON/OFF切り替えとカメラの位置情報を保存する　
	private void cameraPosLevelChanged(){
		changeMyCollider ();
	}
	
	private void initialSetUp(){
		changeMyCollider ();

		// 英語設定の場合は画像を英語に
		string lang = Application.systemLanguage.ToString();
		// Any system language other than Japanese, including Unknown, loads the letterMat2 texture
		// from Resources. Japanese keeps the material's existing texture.
		if( lang != "Japanese" ){
			GetComponent<Renderer>().material.mainTexture = Resources.Load<Texture> ("ObjTex/letterMat2");
		}
	}
	
	private void changeMyCollider(){
		// Both conditions must hold; at level 1 with flag 79 still 0 the letter stays unclickable.
		if (mainCameraManager.checkCameraPosLevel () == 1 && FlagManager.Instance.gimmickFlagNo[79] > 0) {
			GetComponent<Collider> ().enabled = true;
		}
		else {
			GetComponent<Collider> ().enabled = false;
		}
	}
	
	/*---------------------------------------------------------------------*/
	private void letterAnim(){
		gameMainManager.objAnimationOn ();
		// Both tweens last 2 s, but only the move has a completion callback, so setGameClearBtn
		// fires when the letter reaches its final position.
		iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3(1.406f, 2.12f, 3.004f), "time", 2f, "easeType", iTween.EaseType.easeInOutQuad,
		                                        "oncomplete", "letterAnimFinish", "oncompletetarget", gameObject));
		iTween.RotateTo (gameObject, iTween.Hash ("x", -40f, "y", -110f, "z", 85f, "time", 2f, "easeType", iTween.EaseType.easeInOutQuad));
	}
	
	private void letterAnimFinish(){
		gameMainManager.setGameClearBtn ();
	}
}
