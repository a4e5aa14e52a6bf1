/*
 * Handles clicks on the printer body in the close-up view at camera level 3, where the player can
 * place or take back item 19 and is then returned to the level 2 printer view. Gimmick flag 59
 * records whether the item is placed, and taking it back is allowed only while flag 61 is still 0.
 * The collider follows camera-level notifications, so the body reacts only at level 3.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PrinterBodyController : MonoBehaviour,IPointerDownHandler,IPointerClickHandler {

    public GameMainManager gameMainManager;
    public MainCameraManager mainCameraManager;
    public ItemManager itemManager;
    public RoomItemManager roomItemManager;
    public PrinterFrontRoofController printerFrontRoofController;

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
        if(gameMainManager.checkGameStatus()){
            
            // Placing: only a successful itemUse(19) sets flag 59 and shows the room item, so a
            // click without the item changes nothing but still moves the camera.
            if(FlagManager.Instance.gimmickFlagNo[59]==0){
                if(itemManager.itemUse(19)){
                    FlagManager.Instance.saveGimmickFlag(59,1);
                    roomItemManager.setRoomItem(19,false);
                    SoundController.Instance.PlaySE("go-piece1");
                }
            }else if(FlagManager.Instance.gimmickFlagNo[59]==1&&FlagManager.Instance.gimmickFlagNo[61]==0){
                itemManager.itemGet(19);
                FlagManager.Instance.saveGimmickFlag(59,0);
                roomItemManager.destroyRoomObj(19);
            }

            // The level 1 and level 2 poses are written before moveCameraPos, so the move to level
            // 2 has its target and the level above it; they are the same poses PrinterManager
            // stores for these levels.
            mainCameraManager.setCameraInfo(cSBPos, cSBAngles, cSBFieldOfView, 1);
            mainCameraManager.setCameraInfo(cPos, cAngles, cFieldOfView, 2);
            mainCameraManager.moveCameraPos(true,2);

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
        
        if(mainCameraManager.checkCameraPosLevel()==3){
            this.GetComponent<Collider>().enabled = true;
    
        }else{
            this.GetComponent<Collider> ().enabled = false;
        }
    }

    static Vector3 cPos = new Vector3(-2.626f, 1.802f, 1.516f);
    static Vector3 cAngles = new Vector3(30f, 270f, 0f);
    static float cFieldOfView = 60f;

    static Vector3 cSBPos = new Vector3(0.1f, 1.54f, 0.8f);
    static Vector3 cSBAngles = new Vector3(15f, 270f, 0f);
    static float cSBFieldOfView = 60f;

}
