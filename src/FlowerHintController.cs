/*
 * Moves the camera from level 1 to a close view at level 2 when this object is clicked. It is
 * clickable only at level 1, once gimmick flag 38 is 1. Each click stores a back view in slot 1
 * and the close view in slot 2, then moves to slot 2.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class FlowerHintController : MonoBehaviour,IPointerDownHandler, IPointerClickHandler
{
    public GameMainManager gameMainManager;
    public MainCameraManager mainCameraManager;
    public bool isSwipable;

    private Vector3 cPos = new Vector3(3.375f, 2.527f, -0.94f);
    private Vector3 cAngles = new Vector3(0f, 180f, 0f);
    private float cFieldOfView =60f;

    //SB=SceneBack DC=Display Case
    private Vector3 cSBPos = new Vector3(3.061f, 1.95f, -0.1f);
    private Vector3 cSBAngles = new Vector3(0f, 170f, 0f);
    private float cSBFieldOfView =80f;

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
            // Both slots are written before moveCameraPos, so the level 1 view stored is this
            // object's even if another object wrote that slot earlier.
            mainCameraManager.setCameraInfo(cSBPos, cSBAngles, cSBFieldOfView, 1);
            mainCameraManager.setCameraInfo(cPos, cAngles, cFieldOfView,2);
            mainCameraManager.moveCameraPos(isSwipable, 2); 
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
        // At level 1 the collider is only switched on, and only while flag 38 is 1; any other
        // level switches it off.
        if (mainCameraManager.checkCameraPosLevel() == 1){
            if(FlagManager.Instance.gimmickFlagNo[38] == 1){
                GetComponent<Collider>().enabled = true;
            }
        }else{
            GetComponent<Collider>().enabled = false;
        }
    }
}
