/*
 * Animates the broken-paper sheet that the printer pushes out, and lets the player lift it for a
 * closer look and put it back. bPaperOutAnim starts a two-stage slide whose second stage ends in
 * bPaperOut2Finished, which releases the animation lock the lever click took when the print
 * sequence began. Clicks toggle isPicked between the resting pose and a lifted pose turned +60
 * degrees about y. Every camera-level notification enables the collider only at level 2 and drops
 * a lifted sheet back to rest.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PrinterBPaperController : MonoBehaviour,IPointerDownHandler,IPointerClickHandler {

    public GameMainManager gameMainManager;
    public MainCameraManager mainCameraManager;

    private bool isSwipable;

    /// <summary>
    /// True while the sheet sits in the lifted pose; it decides which way the next click turns it
    /// and whether a camera change has to put it back.
    /// </summary>
    private bool isPicked;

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
            // The lift and return rotations are relative (RotateAdd +60 / -60), so the two
            // branches must stay paired, and each turn holds the lock until it ends, or the page
            // will drift in angle.
            gameMainManager.objAnimationOn();
            if(isPicked){
                isPicked = false;
                iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(-3.41f,1.144f,1.48f),"time", 0.5f, "easeType", iTween.EaseType.easeInOutQuad));
                iTween.RotateAdd(this.gameObject, iTween.Hash("y", -60f,"time",0.5f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "bPaperOut2Finished", "oncompletetarget", this.gameObject));
            }else if(!isPicked){
                isPicked = true;
                iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(-3.055f,1.592f,1.508f),"time", 0.5f, "easeType", iTween.EaseType.easeInOutQuad));
                iTween.RotateAdd(this.gameObject, iTween.Hash("y", 60f,"time",0.5f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "bPaperOut2Finished", "oncompletetarget", this.gameObject));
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
    }

    private void changeMyCollider (){
        //自分の見えるカメラレベルでないものはコライダー切る
        
        if(mainCameraManager.checkCameraPosLevel()==2){
            this.GetComponent<Collider>().enabled = true;
    
        }else{
            this.GetComponent<Collider> ().enabled = false;
        }

        // This return has no oncomplete, so it neither takes nor gives back the animation lock; it
        // uses the same -60 turn as the click, so a lift is always matched by one return.
        if(isPicked){
            isPicked = false;
            iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(-3.41f,1.144f,1.48f),"time", 0.5f, "easeType", iTween.EaseType.easeInOutQuad));
            iTween.RotateAdd(this.gameObject, iTween.Hash("y", -60f,"time",0.5f, "easeType", iTween.EaseType.easeInOutQuad));
        }
    }

    public void bPaperOutAnim () {
        // First stage: a 1.5 second slide to y 1.184, 0.04 above the resting height, before
        // bPaperOut1Finished settles the sheet down to 1.144 in 0.5 seconds.
        iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(-3.41f,1.184f,1.48f),"time", 1.5f,"easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "bPaperOut1Finished", "oncompletetarget", this.gameObject));  
    }

    void bPaperOut1Finished () {
        iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(-3.41f,1.144f,1.48f),"time", 0.5f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "bPaperOut2Finished", "oncompletetarget", this.gameObject));   
    }

    /// <summary>
    /// Ends the animation lock. It is reached through the oncomplete callbacks above.
    /// </summary>
    void bPaperOut2Finished () {
        gameMainManager.objAnimationOff();
    }

    

}
