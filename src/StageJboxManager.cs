/*
 * Handles the key box at camera level 1 in two steps. While gimmick flag 72 is 0, a click tries to
 * use item 16, and on success sets flag 72 and shows the item in the room. Once flags 70, 71 and
 * 72 are set and flag 73 is 0, a click sets flag 73 and twists the item16 object. When the twist
 * completes, the camera moves to the wider level 1 view and stagePanelManager.stageJclearAnim
 * starts.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class StageJboxManager : MonoBehaviour,IPointerDownHandler, IPointerClickHandler
{
    public GameMainManager gameMainManager;
    public MainCameraManager mainCameraManager;
    public ItemManager itemManager;
    public RoomItemManager roomItemManager;
    public StagePanelManager stagePanelManager;
    public bool isSwipable;

    private static Vector3 cPos = new Vector3(0f, 1.54f, 0.84f);
    private static Vector3 cAngles = new Vector3(-4f, 180f, 0f);
    private static float cFieldOfView = 60f;
    
    //SB=SceneBack
    private static Vector3 cSBPos = new Vector3(0f, 1.54f, 4.6f);
    private static Vector3 cSBAngles = new Vector3(0f, 180f, 0f);
    private static float cSBFieldOfView = 93f;

    void Awake()
    {
        NotificationCenter.DefaultCenter.AddObserver(this, "initialSetUp");
        NotificationCenter.DefaultCenter.AddObserver(this, "cameraPosLevelChanged");
    }

    public void OnPointerDown(PointerEventData _eventData)
    {
        gameMainManager.checkSelectedObj(isSwipable);
    }

    public void OnPointerClick(PointerEventData _eventData)
    {
        if (gameMainManager.checkGameStatus()){
            if(FlagManager.Instance.gimmickFlagNo[72] == 0){
                // If itemUse returns false nothing changes, and the next click tries again.
                if (itemManager.itemUse(16)){
                    FlagManager.Instance.saveGimmickFlag(72, 1);
                    roomItemManager.setRoomItem(16, false);
                    SoundController.Instance.PlaySE("go-piece1");
                }
            }else if(FlagManager.Instance.gimmickFlagNo[73] == 0 && FlagManager.Instance.gimmickFlagNo[72] > 0 
                     && FlagManager.Instance.gimmickFlagNo[70] > 0 && FlagManager.Instance.gimmickFlagNo[71] > 0){
                //1 key open
                FlagManager.Instance.saveGimmickFlag(73, 1);
                // Flag 73 is already saved at this point, so a second click during the twist
                // matches neither branch.
                GameObject obj = GameObject.Find("item16");
                SoundController.Instance.PlaySE("key-in1");
                // The animation state is not released in this class; the chain in
                // StagePanelManager ends in picBoardDown, which calls objAnimationOff.
                gameMainManager.objAnimationOn();
                iTween.RotateAdd(obj,
                                 iTween.Hash("y",90f,
                                             "time",0.5f,
                                             "easeType",iTween.EaseType.easeInOutQuad,
                                             "oncomplete", "ringTwistFinished", "oncompletetarget", this.gameObject));
            } 
        }
    }

    void cameraPosLevelChanged()
    {
        changeMyCollider();
    }
    
    void initialSetUp()
    {
        changeMyCollider();
    }
    
    void changeMyCollider()
    {
        if (mainCameraManager.checkCameraPosLevel() == 1){
            GetComponent<Collider>().enabled = true;
        }else{
            GetComponent<Collider>().enabled = false;
        }
    }
    
    public void ringTwistFinished()
    {
        //camera change
        mainCameraManager.setCameraInfo(cSBPos, cSBAngles, cSBFieldOfView, 0);
        mainCameraManager.setCameraInfo(cPos, cAngles, cFieldOfView, 1);
        mainCameraManager.moveCameraPosAnim(1f, false);

        stagePanelManager.stageJclearAnim();
    }
}
