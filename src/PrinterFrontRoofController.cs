/*
 * Controls the printer's front roof, which swings 100 degrees about y to open and back to close,
 * with gimmick flag 86 saved while it is open. Clicking the closed roof at camera level 2 moves
 * the camera to the level 3 close-up and opens it; when the camera comes back to level 2,
 * changeMyCollider closes it again. Each swing takes the animation lock, and pRoofAnimFinish
 * releases it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PrinterFrontRoofController : MonoBehaviour,IPointerDownHandler,IPointerClickHandler {

    public GameMainManager gameMainManager;
    public MainCameraManager mainCameraManager;
    public PrinterManager printerManager;

    private bool isSwipable;

    float startPos;

    void Awake(){
        //通知センターのオブザーバー登録
        NotificationCenter.DefaultCenter.AddObserver(this,"initialSetUp");
        NotificationCenter.DefaultCenter.AddObserver(this,"cameraPosLevelChanged");
    }

    public void OnPointerDown(PointerEventData _eventData) {
        gameMainManager.checkSelectedObj(isSwipable);
    }

    public void OnPointerClick(PointerEventData _eventData) {
        // Clicks are ignored once the roof is open (flag 86) or the lever has been pulled (flag
        // 61).
        if(gameMainManager.checkGameStatus()&&FlagManager.Instance.gimmickFlagNo[86]==0&&FlagManager.Instance.gimmickFlagNo[61]==0){
            printerRoofMoveForward();
        } 
    }

    void cameraPosLevelChanged(){
        //カメラ位置が変更された時
        changeMyCollider();
    }

    void initialSetUp(){
        //Sceneスタート時に呼ばれる
        changeMyCollider();

        // Runs after changeMyCollider. At level 2 that call has already cleared flag 86 through
        // printerRoofClose, so this reopen happens only when the scene starts at another level.
        if(FlagManager.Instance.gimmickFlagNo[86]>0){
            printerRoofOpen();
        }
    }

    private void changeMyCollider (){
        //自分の見えるカメラレベルでないものはコライダー切る
        
        if(mainCameraManager.checkCameraPosLevel()==2){
            this.GetComponent<Collider>().enabled = true;
            if(FlagManager.Instance.gimmickFlagNo[86]>0){
                printerRoofClose();
            }
        }else{
            this.GetComponent<Collider> ().enabled = false;
        }
    }

    public void printerRoofMoveForward () {
        // The current printer view becomes the level 2 pose to return to, and the roof close-up
        // becomes level 3, before the camera moves.
        mainCameraManager.setCameraInfo(cSBPos, cSBAngles, cSBFieldOfView, 2);
        mainCameraManager.setCameraInfo(cPos, cAngles, cFieldOfView, 3);
        mainCameraManager.moveCameraPos(false,3);
        printerRoofOpen();
    }

    private void printerRoofOpen () {
        FlagManager.Instance.saveGimmickFlag(86,1);
        gameMainManager.objAnimationOn();
        SoundController.Instance.PlaySE("stove-burner-stop1");
        iTween.RotateAdd(this.gameObject, iTween.Hash("y", 100f,"time",0.5f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "pRoofAnimFinish", "oncompletetarget", this.gameObject)); 
    }

    public void printerRoofClose () {
        FlagManager.Instance.saveGimmickFlag(86,0);
        gameMainManager.objAnimationOn();
        SoundController.Instance.PlaySE("stove-burner-stop1");
        iTween.RotateAdd(this.gameObject, iTween.Hash("y", -100f,"time",0.5f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "pRoofAnimFinish", "oncompletetarget", this.gameObject)); 
    }

    void pRoofAnimFinish () {
        gameMainManager.objAnimationOff();
    }

    static Vector3 cPos = new Vector3(-3.258f,1.802f, 1.489f);
    static Vector3 cAngles = new Vector3(55f, 270f, 0f);
    static float cFieldOfView = 60f;

    static Vector3 cSBPos = new Vector3(-2.626f, 1.802f, 1.516f);
    static Vector3 cSBAngles = new Vector3(30f, 270f, 0f);
    static float cSBFieldOfView = 60f;

}
