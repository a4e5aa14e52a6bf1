/*
 * Opens the printer's two door halves once and records this in gimmick flag 60, which the lever
 * later requires. Start restores the opened angles from the flag on load, and the collider is
 * enabled only at camera level 2 while the doors are still shut.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PrinterDoorController : MonoBehaviour,IPointerDownHandler,IPointerClickHandler {

    public GameMainManager gameMainManager;
    public MainCameraManager mainCameraManager;

    private bool isSwipable;

    public GameObject printerDoorLeft;

    public GameObject printerDoorRight;

    void Awake(){
        //通知センターのオブザーバー登録
        NotificationCenter.DefaultCenter.AddObserver(this,"initialSetUp");
        NotificationCenter.DefaultCenter.AddObserver(this,"cameraPosLevelChanged");
    }

    void Start () {
        // Sets the absolute open angles instead of replaying the tween, so a reloaded scene shows
        // the doors already open.
        if(FlagManager.Instance.gimmickFlagNo[60]>0){
            printerDoorLeft.transform.localEulerAngles = new Vector3(-90, 130f, 0);
            printerDoorRight.transform.localEulerAngles = new Vector3(-90f, -130, 0);
        }  
    }

    public void OnPointerDown(PointerEventData _eventData) {
        gameMainManager.checkSelectedObj(isSwipable);
    }

    public void OnPointerClick(PointerEventData _eventData) {
        if(gameMainManager.checkGameStatus()&&FlagManager.Instance.gimmickFlagNo[60]==0){
            FlagManager.Instance.saveGimmickFlag(60,1);
            // The collider is switched off at once so a second click cannot add another 130 degree
            // turn; changeMyCollider keeps it off, because it re-enables the collider only while
            // flag 60 is 0.
            this.GetComponent<Collider>().enabled = false;
            SoundController.Instance.PlaySE("stove-burner-stop1");
            iTween.RotateAdd(printerDoorLeft, iTween.Hash("z", 130f,"time",0.5f, "easeType", iTween.EaseType.easeInOutQuad));
            iTween.RotateAdd(printerDoorRight, iTween.Hash("z", -130f,"time",0.5f, "easeType", iTween.EaseType.easeInOutQuad));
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
        
        if(mainCameraManager.checkCameraPosLevel()==2){
            if(FlagManager.Instance.gimmickFlagNo[60]==0){
                this.GetComponent<Collider>().enabled = true;
            }
    
        }else{
            this.GetComponent<Collider> ().enabled = false;
        }
    }

}
