/*
 * Makes a scene object a tap target that moves the camera one level deeper. On click it stores a
 * return view in the camera slot for its own level and its close-up view in the next slot, then
 * moves the camera there. Its collider is enabled only while the camera is at the object's own
 * level; this is refreshed on the "initialSetUp" and "cameraPosLevelChanged" notifications.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ObjController : MonoBehaviour, IPointerDownHandler, IPointerClickHandler
{

    public GameMainManager gameMainManager;
    public MainCameraManager mainCameraManager;

    public bool isSwipable;
    public int myCameraPosLevel;
    public Vector3 cPos, cAngles;
    public float cFieldOfView;
    public Vector3 cSBPos, cSBAngles;
    public float cSBFieldOfView;

    void Awake()
    {
        NotificationCenter.DefaultCenter.AddObserver(this, "initialSetUp");
        NotificationCenter.DefaultCenter.AddObserver(this, "cameraPosLevelChanged");
    }
    //------------------------
    public void OnPointerDown(PointerEventData _eventData)
    {
        this.gameMainManager.checkSelectedObj(this.isSwipable);
    }
    public void OnPointerClick(PointerEventData _eventData)
    {
        if (this.gameMainManager.checkGameStatus())
        {
            // The return view goes into this object's level slot and the close-up into the next
            // one. For example, an object at level 0 fills slots 0 and 1 and moves the camera to
            // level 1.
            this.mainCameraManager.setCameraInfo(cSBPos, cSBAngles, cSBFieldOfView, myCameraPosLevel);
            this.mainCameraManager.setCameraInfo(cPos, cAngles, cFieldOfView, myCameraPosLevel + 1);
            this.mainCameraManager.moveCameraPos(this.isSwipable, this.myCameraPosLevel + 1);
        }
    }
    private void cameraPosLevelChanged()
    {
        this.changeMyCollider();
    }
    private void initialSetUp()
    {
        this.changeMyCollider();
    }
    private void changeMyCollider()
    {
        // Objects at other levels become unclickable, so one tap reaches only the objects
        // belonging to the current view.
        if (this.mainCameraManager.checkCameraPosLevel() == this.myCameraPosLevel)
        {
            this.GetComponent<Collider>().enabled = true;
        }
        else
        {
            this.GetComponent<Collider>().enabled = false;
        }
    }

}
