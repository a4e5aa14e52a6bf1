/*
 * Zooms from the room view at camera level 1 to a close-up of the pyramid at level 2, choosing the
 * close-up pose from gimmick flags. The room pose is stored as level 1 on every click, so the
 * camera can go back.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class pilamidManager : MonoBehaviour,IPointerDownHandler,IPointerClickHandler {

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
        if (gameMainManager.checkGameStatus()&&mainCameraManager.checkCameraPosLevel()==1) {

            mainCameraManager.setCameraInfo(cSBPos, cSBAngles, cSBFieldOfView, 1);
            // The first match wins: with flags 19=1, 20=0 and 6=1, the camera still takes pose 3,
            // not pose 2.
            if(FlagManager.Instance.gimmickFlagNo[19]>0&&FlagManager.Instance.gimmickFlagNo[20]==0){
                mainCameraManager.setCameraInfo(cPos3, cAngles3, cFieldOfView3, 2);
            }else if(FlagManager.Instance.gimmickFlagNo[6]>0){
                mainCameraManager.setCameraInfo(cPos2, cAngles2, cFieldOfView2, 2);
            }else{
                mainCameraManager.setCameraInfo(cPos, cAngles, cFieldOfView, 2);
            }
            
            mainCameraManager.moveCameraPos(false, 2);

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
            this.GetComponent<BoxCollider>().enabled = true;
    
        }else{
            this.GetComponent<BoxCollider> ().enabled = false;
        }
    }

    /// <summary>
    /// Default close-up: level with the pyramid, with a 60 degree field of view.
    /// </summary>
    static Vector3 cPos = new Vector3(1.4f, 1.04f, 4.676f);
    static Vector3 cAngles = new Vector3(0f, 0f, 0f);
    static float cFieldOfView = 60f;
    /// <summary>
    /// Pose 2 rises to y 1.53 and tilts 60 degrees down with a narrower 40 degree view; pose 3 is
    /// lower and tilted 20 degrees.
    /// </summary>
    static Vector3 cPos2 = new Vector3(1.4f, 1.53f, 4.772f);
    static Vector3 cAngles2 = new Vector3(60f, 0f, 0f);
    static float cFieldOfView2 = 40f;
    static Vector3 cPos3 = new Vector3(1.4f, 1.181f, 4.671f);
    static Vector3 cAngles3 = new Vector3(20f, 0f, 0f);
    static float cFieldOfView3 = 40f;

    static Vector3 cSBPos = new Vector3(1.08f, 1.7f, 3.54f);
    static Vector3 cSBAngles = new Vector3(20f, 0f, 0f);
    static float cSBFieldOfView = 60f;

}
