/*
 * Moves the camera from level 2 to a close view at level 3 when this object is clicked. It is
 * clickable only at level 2 and only once gimmick flag 68 is above 0. A click stores a back view
 * in slot 2 and the close view in slot 3, then moves to level 3.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class FlowerLevel3Controller : MonoBehaviour,IPointerDownHandler, IPointerClickHandler
{
    public GameMainManager gameMainManager;
    public MainCameraManager mainCameraManager;
    public bool isSwipable;

    /// <summary>
    /// Static, so every instance of this class shares one set of view values.
    /// </summary>
    private static Vector3 cPos = new Vector3(2.946f, 2.57f, 1.854f);
    private static Vector3 cAngles = new Vector3(50f, 140f, 0f);
    private static float cFieldOfView =60f;

    //SB=SceneBack
    private static Vector3 cSBPos = new Vector3(1.591f, 1.426f, 1.624f);
    private static Vector3 cSBAngles = new Vector3(0f, 110f, 0f);
    private static float cSBFieldOfView =60f;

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
            mainCameraManager.setCameraInfo(cSBPos, cSBAngles, cSBFieldOfView, 2);
            //front
            mainCameraManager.setCameraInfo(cPos, cAngles, cFieldOfView,3);
            // Passes false rather than the isSwipable field for the move.
            mainCameraManager.moveCameraPos(false, 3);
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
        // Both conditions are checked on every call, so at level 2 the collider also turns off
        // while flag 68 is 0.
        if (mainCameraManager.checkCameraPosLevel() == 2 && FlagManager.Instance.gimmickFlagNo[68] > 0){
            GetComponent<Collider>().enabled = true;
        }else{
            GetComponent<Collider>().enabled = false;
        }
    }
}
