/*
 * Checks the printer's conditions when the lever is clicked and starts the print sequence when
 * they hold. With flags 58, 59 and 60 set and flag 61 still 0, it sets 61, activates signal
 * gimmick 2, takes the animation lock and turns the lever -40 degrees. The turn's oncomplete calls
 * PrinterManager.printerGimmickClear, and PrinterBPaperController releases the lock at the end of
 * that chain. In every other case the lever only shakes and the lock is not taken.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PrinterLeverController : MonoBehaviour,IPointerDownHandler,IPointerClickHandler {

    public GameMainManager gameMainManager;
    public MainCameraManager mainCameraManager;
    public PrinterManager printerManager;
    /// <summary>
    /// Found by name in initialSetUp only while flag 61 is 0, which is also the only case in which
    /// the click reads it.
    /// </summary>
    private PrinterPaperController printerPaperController;

    public SignalObjManager signalObjManager;

    private bool isSwipable;

    private float startPos;

    void Awake(){
        //通知センターのオブザーバー登録
        NotificationCenter.DefaultCenter.AddObserver(this,"initialSetUp");
        NotificationCenter.DefaultCenter.AddObserver(this,"cameraPosLevelChanged");
    }

    public void OnPointerDown(PointerEventData _eventData) {
        gameMainManager.checkSelectedObj(isSwipable);
    }

    public void OnPointerClick(PointerEventData _eventData) {

        if(gameMainManager.checkGameStatus()){
            if(FlagManager.Instance.gimmickFlagNo[58]>0&&FlagManager.Instance.gimmickFlagNo[59]>0&&FlagManager.Instance.gimmickFlagNo[60]>0&&FlagManager.Instance.gimmickFlagNo[61]==0){
                FlagManager.Instance.saveGimmickFlag(61,1);
                signalObjManager.activateSignalGimmick(2);
                gameMainManager.objAnimationOn();
                SoundController.Instance.PlaySE("stove-burner-stop1");
                float _delay = 0f;

                // A lifted paper is sent back first. The 0.6 second delay outlasts its 0.5 second
                // return, so the lever turns only after the paper is home.
                if(printerPaperController.isPicked){
                    _delay = 0.6f;
                    printerPaperController.printerPaperBackAnim();
                }

                iTween.RotateAdd(this.gameObject, iTween.Hash("y", -40f,"time",0.5f, "delay", _delay ,"easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "correctLeverAnimFinished", "oncompletetarget", this.gameObject));
                
            }else{
                

                iTween.ShakePosition(this.gameObject, iTween.Hash("x", 0.005f,"y",0.005f, "time", 0.5f ,"easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "wrongLeverAnimFinished", "oncompletetarget", this.gameObject));
            }
            
                    
        } 
    }

    void cameraPosLevelChanged(){
        //カメラ位置が変更された時
        changeMyCollider();
    }

    void initialSetUp(){
        //Sceneスタート時に呼ばれる
        changeMyCollider();

        if(FlagManager.Instance.gimmickFlagNo[61]==0){
            printerPaperController = GameObject.Find ("printerPaper").GetComponent<PrinterPaperController>();
        }

        if(FlagManager.Instance.gimmickFlagNo[61]>0){
            // Puts a lever pulled in an earlier session straight into its end pose.
            this.transform.localEulerAngles = new Vector3(-130f, 90, -90f);
        }

    }

    private void changeMyCollider (){
        //自分の見えるカメラレベルでないものはコライダー切る
        
        if(mainCameraManager.checkCameraPosLevel()==2){
            this.GetComponent<Collider>().enabled = true;
    
        }else{
            this.GetComponent<Collider> ().enabled = false;
        }
    }

    void correctLeverAnimFinished () {
        printerManager.printerGimmickClear();
    }

    void wrongLeverAnimFinished () {

    }
}
