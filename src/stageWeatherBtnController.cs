/*
 * Handles one stage weather button. While flag 78 is 0, a click passes the button's ID to
 * StagePanelManager and plays a short press that goes 0.03 up and back.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class stageWeatherBtnController : MonoBehaviour, IPointerDownHandler, IPointerClickHandler {
	public GameMainManager gameMainManager;
	public MainCameraManager mainCameraManager;
	public StagePanelManager stagePanelManager;
	public bool isSwipable;
	public int stageWeatherBtnID;

	void Awake(){
		NotificationCenter.DefaultCenter.AddObserver (this, "initialSetUp");
		NotificationCenter.DefaultCenter.AddObserver (this, "cameraPosLevelChanged");
	}

	//オブジェクトがクリックされた
	public void OnPointerDown(PointerEventData _eventData){
		gameMainManager.checkSelectedObj (isSwipable);
	}

	public void OnPointerClick(PointerEventData _eventData){//クリック
		// objAnimationOn is called at the click, and stageWbtnBack only moves the button back.
		if (gameMainManager.checkGameStatus () && FlagManager.Instance.gimmickFlagNo [78] == 0) {
			gameMainManager.objAnimationOn ();
			SoundController.Instance.PlaySE ("stove-burner-stop1");
			stagePanelManager.inputWbtnVal (stageWeatherBtnID);
			iTween.MoveBy(this.gameObject,iTween.Hash("y",0.03f,"time",0.3f,"easeType",iTween.EaseType.easeInOutQuad,"oncomplete","stageWbtnBack","oncompletetarget",gameObject));
		}
	}

	//カメラポジション変更受信
	private void cameraPosLevelChanged(){
		changeMyCollider ();
	}	

	//初期化
	private void initialSetUp(){
		changeMyCollider ();
	}

	//---------
	// 自身の状態
	//--------

	//自身のコライダー状態を切り替える
	private void changeMyCollider(){
		// At level 1 the collider is only switched on, and only when flag 73 is set and flag 74 is
		// 0. At any other level it goes off.
		if (mainCameraManager.checkCameraPosLevel () == 1) {
			if (FlagManager.Instance.gimmickFlagNo [74] == 0 && FlagManager.Instance.gimmickFlagNo [73] > 0) {
				this.GetComponent<Collider> ().enabled = true;		
			}
		} else {
			this.GetComponent<Collider> ().enabled = false;
		}
	}

	/// <summary>
	/// Turns the button on without checking the camera level or flags.
	/// </summary>
	public void enableWpanelCollider(){
		this.GetComponent<Collider> ().enabled = true;
	}

	private void stageWbtnBack(){
		iTween.MoveBy(this.gameObject,iTween.Hash("y",-0.03f,"time",0.3f,"easeType",iTween.EaseType.easeInOutQuad));
	}
}
