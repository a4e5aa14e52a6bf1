/*
 * Acts as the printer seen from the room view: at camera level 1 a click zooms to the level 2
 * printer view, and printerGimmickClear runs the print once the lever turns. It caches the
 * printerPaper object at Start only while flag 61 is 0. That holds whenever the lever calls
 * printerGimmickClear in the same session, since the lever sets the flag just before.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PrinterManager : MonoBehaviour,IPointerDownHandler,IPointerClickHandler {

    public GameMainManager gameMainManager;
    public MainCameraManager mainCameraManager;

    private bool isSwipable;

    private GameObject printerPaper;

    void Awake(){
        //通知センターのオブザーバー登録
        NotificationCenter.DefaultCenter.AddObserver(this,"initialSetUp");
        NotificationCenter.DefaultCenter.AddObserver(this,"cameraPosLevelChanged");
    }

    void Start () {
        //プリンター──────

        if(FlagManager.Instance.gimmickFlagNo[61]==0){
            printerPaper = GameObject.Find ("printerPaper");
        }
    }

    public void OnPointerDown(PointerEventData _eventData) {
        gameMainManager.checkSelectedObj(isSwipable);
    }

    public void OnPointerClick(PointerEventData _eventData) {
        if (gameMainManager.checkGameStatus()) {

            
            // Stores the room pose as level 1 and the printer pose as level 2, the same pair
            // PrinterBodyController writes, before moving to level 2.
            mainCameraManager.setCameraInfo(cSBPos, cSBAngles, cSBFieldOfView, 1);
            mainCameraManager.setCameraInfo(cPos, cAngles, cFieldOfView, 2);
            mainCameraManager.moveCameraPos(false,2);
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

    public void printerGimmickClear () {
        // The paper slides into the slot while the printer shakes for 2 seconds; the paper's own
        // oncomplete continues the sequence, not this shake.
        printerPaper.GetComponent<PrinterPaperController>().printerPaperInAnim();
        iTween.ShakePosition(this.gameObject, iTween.Hash("x", 0.005f,"y",0.005f, "time", 2f ,"easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "printerShakeFinished", "oncompletetarget", this.gameObject));
    }

    void printerShakeFinished () {
    }
  
    static Vector3 cPos = new Vector3(-2.626f, 1.802f, 1.516f);
    static Vector3 cAngles = new Vector3(30f, 270f, 0f);
    static float cFieldOfView = 60f;

    static Vector3 cSBPos = new Vector3(0.1f, 1.54f, 0.8f);
    static Vector3 cSBAngles = new Vector3(15f, 270f, 0f);
    static float cSBFieldOfView = 60f;

}
