/*
 * Makes one button of the signal panel, identified by signalBtnNo, press in and spring back at
 * camera level 1. A click is accepted only while SignalObjManager reports that input is available.
 * The lock is held through two 0.02 second moves of 0.015 along x, and the button reports its
 * number only after it is back.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SignalBtnManager : MonoBehaviour,IPointerDownHandler,IPointerClickHandler {

    public GameMainManager gameMainManager;
    public MainCameraManager mainCameraManager;
    public SignalObjManager signalObjManager;
    private bool isSwipable;

    public int signalBtnNo;

    void Awake(){
        //通知センターのオブザーバー登録
        NotificationCenter.DefaultCenter.AddObserver(this,"initialSetUp");
        NotificationCenter.DefaultCenter.AddObserver(this,"cameraPosLevelChanged");
    }

    public void OnPointerDown(PointerEventData _eventData) {
        gameMainManager.checkSelectedObj(isSwipable);
    }

    
    public void OnPointerClick(PointerEventData _eventData) {
        if(gameMainManager.checkGameStatus()&&signalObjManager.returnIsInputAvailable()){
    
            gameMainManager.objAnimationOn();
            // MoveBy is relative, so the -0.015 in btnPushMoveFinished returns the button to where
            // it started.
            iTween.MoveBy(this.gameObject, iTween.Hash("x", 0.015f,"time",0.02f, "easeType", iTween.EaseType.easeOutQuad,"oncomplete", "btnPushMoveFinished", "oncompletetarget", this.gameObject));
            SoundController.Instance.PlaySE("stove-burner-stop1");
        }    

    }

    void cameraPosLevelChanged(){
        //カメラ位置が変更された時
        changeMyCollider();
    }

    void initialSetUp(){
        //Sceneスタート時に呼ばれる
        changeMyCollider();
    }

    private void changeMyCollider (){
        //自分の見えるカメラレベルでないものはコライダー切る
        
        if(mainCameraManager.checkCameraPosLevel()==1){
            this.GetComponent<Collider>().enabled = true;
    
        }else{
            this.GetComponent<Collider> ().enabled = false;
        }
    }

    public void btnPushMoveFinished(){
        iTween.MoveBy(this.gameObject, iTween.Hash("x", -0.015f,"time",0.02f, "easeType", iTween.EaseType.easeOutQuad,"oncomplete", "btnMoveFinished", "oncompletetarget", this.gameObject));
    }

    public void btnMoveFinished(){
        // The lock is released first, and then the number goes to signalObjManager, which
        // therefore receives the press only after the button is back in place.
        gameMainManager.objAnimationOff();
        signalObjManager.inputSignalGimmickNo(signalBtnNo);
    }
}
