/*
 * Accepts item 1 in the pyramid's key hole at camera level 2, guarded by gimmick flag 5 so it
 * works only once. A successful use saves the flag, turns off the collider and animates the object
 * found by the name "item4(Clone)" with a short push and a 30 degree turn. The animation lock is
 * held until the turn ends.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class pilamidKeyHoleManager : MonoBehaviour,IPointerDownHandler,IPointerClickHandler {

    public GameMainManager gameMainManager;
    public ItemManager itemManager;
    public MainCameraManager mainCameraManager;

    private bool isSwipable;

    void Awake(){
        //通知センターのオブザーバー登録
        NotificationCenter.DefaultCenter.AddObserver(this,"initialSetUp");
        NotificationCenter.DefaultCenter.AddObserver(this,"cameraPosLevelChanged");
    }

    public void OnPointerDown(PointerEventData _eventData) {
        gameMainManager.checkSelectedObj(isSwipable);
    }

    public void OnPointerClick(PointerEventData _eventData) {
        // Flag 5 is checked here because changeMyCollider re-enables the collider at level 2 even
        // after the key has been used.
        if (gameMainManager.checkGameStatus()&&mainCameraManager.checkCameraPosLevel()==2&&FlagManager.Instance.gimmickFlagNo[5]==0) {
            if(itemManager.itemUse(1)){
                FlagManager.Instance.saveGimmickFlag(5,1);
                this.GetComponent<BoxCollider>().enabled = false;
                SoundController.Instance.PlaySE("key-in1");
                gameMainManager.objAnimationOn();

                GameObject _obj = GameObject.Find ("item4(Clone)");
                iTween.MoveBy(_obj, iTween.Hash("z", 0.0015f,"time",0.2f, "easeType", iTween.EaseType.easeOutQuad));
                // The 0.3 second turn carries the oncomplete rather than the 0.2 second push, so
                // the lock lasts until both tweens are done.
                iTween.RotateAdd(_obj, iTween.Hash("z", 30f,"time",0.3f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "pilamidTopAnimFinished", "oncompletetarget", this.gameObject));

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
            this.GetComponent<BoxCollider>().enabled = true;
    
        }else{
            this.GetComponent<BoxCollider> ().enabled = false;
        }
    }

    public void pilamidTopAnimFinished () {
        gameMainManager.objAnimationOff ();
    }
}
