/*
 * Takes the camera from the overview at level 0 into the stage area at level 1. It is clickable
 * exactly when the camera is at level 0. A click stores the overview in slot 0 and one of two
 * level 1 views, chosen by gimmick flag 73, then moves to level 1.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class StageAreaController : MonoBehaviour,IPointerDownHandler, IPointerClickHandler
{
    public GameMainManager gameMainManager;
    public MainCameraManager mainCameraManager;
    public bool isSwipable;

    /// <summary>
    /// Static, shared by every instance of this class.
    /// </summary>
    private static Vector3 cPos = new Vector3(0.02f, 1.218f, -1.06f);
    private static Vector3 cAngles = new Vector3(0f, 180f, 0f);
    private static float cFieldOfView = 30f;

    private static Vector3 cPos2 = new Vector3(0f, 1.54f, 0.84f);
    private static Vector3 cAngles2 = new Vector3(-4f, 180f, 0f);
    private static float cFieldOfView2 = 60f;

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
            //back
            mainCameraManager.setCameraInfo(cSBPos, cSBAngles, cSBFieldOfView, 0);
            //front
            if(FlagManager.Instance.gimmickFlagNo[73] == 0){
                // While flag 73 is 0 the level 1 view is the close, narrow one. Once the key box
                // has opened, it is the wider view that the open sequence in StageJboxManager also
                // moves to.
                mainCameraManager.setCameraInfo(cPos, cAngles, cFieldOfView, 1);
            }else{
                mainCameraManager.setCameraInfo(cPos2, cAngles2, cFieldOfView2, 1);
            }
            // false is passed instead of isSwipable, as in FlowerLevel3Controller.
            mainCameraManager.moveCameraPos(false, 1);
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
        // The collider is on exactly at level 0 and off at every other level.
        if (mainCameraManager.checkCameraPosLevel() == 0){
            GetComponent<Collider>().enabled = true;
        }else{
            GetComponent<Collider>().enabled = false;
        }
    }
}
