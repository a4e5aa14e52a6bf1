/*
 * A box on a shelf that plays a short open sequence when clicked. It takes clicks at camera level
 * 2 while flag 38 is 0 and flag 40 equals this box's shelfCornerID. A click also needs flag 65 to
 * be set. It then drops the box 0.8 units, tilts it and opens its cap through two chained iTween
 * callbacks. The box's pose is captured in initialSetUp. It is restored when the camera leaves
 * level 2 after a move, so the sequence can be repeated.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class BoxLeftManager : MonoBehaviour, IPointerDownHandler, IPointerClickHandler
{
    public GameMainManager gameMainManager;
    public MainCameraManager mainCameraManager;

    bool isSwipable = false;

    /// <summary>
    /// Guards against a second click during or after the sequence. It is cleared when the pose is
    /// restored.
    /// </summary>
    private bool isBoxLeftMoved;

    /// <summary>
    /// Box position, box rotation and cap rotation captured at setup, used by setBoxLeftdefPos.
    /// </summary>
    private Vector3 boxPos;
    private Vector3 boxRot;
    private Vector3 capRot;

    public GameObject boxLcap;

    /// <summary>
    /// Value that flag 40 must equal for this box to take clicks. This lets several boxes share the
    /// script, each answering to a different value.
    /// </summary>
    public int shelfCornerID;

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
        if (gameMainManager.checkGameStatus() && FlagManager.Instance.gimmickFlagNo[65] > 0 && ! isBoxLeftMoved)
        {
            isBoxLeftMoved = true;

            gameMainManager.objAnimationOn();

            // First step: drop 0.8 units over 0.5 seconds. moveForwardFinished runs when it ends.
            iTween.MoveBy(this.gameObject, iTween.Hash("y", -0.8f, "time", 0.5f, "easeType", iTween.EaseType.easeOutQuad, "oncomplete", "moveForwardFinished", "oncompletetarget", this.gameObject));
        }

    }

    void cameraPosLevelChanged()
    {
        changeMyCollider();
    }

    void initialSetUp()
    {
        changeMyCollider();
        isBoxLeftMoved = false;

        boxPos = this.gameObject.transform.position;
        boxRot = this.gameObject.transform.eulerAngles;
        capRot = boxLcap.transform.eulerAngles;
    }

    void changeMyCollider()
    {
        if (mainCameraManager.checkCameraPosLevel() == 2 )
        {
            // Both flags must match. If they don't, the collider is left in whatever state it was
            // in.
            if (FlagManager.Instance.gimmickFlagNo[38] == 0 && FlagManager.Instance.gimmickFlagNo[40] == shelfCornerID)
            {
                this.GetComponent<Collider>().enabled = true;
            }
        }
        else
        {
            this.GetComponent<Collider>().enabled = false;
            
            // Leaving level 2 after a move snaps the box and cap back to their captured pose.
            if (isBoxLeftMoved)
            {
                isBoxLeftMoved = false;
                setBoxLeftdefPos();
            }

        }
    }

    private void boxLclearAnim()
    {
        // Rises 0.2 units, so the net drop is 0.6 units. At the same time the box tilts 50 degrees
        // in x and the cap turns -100 degrees. Only the move carries the oncomplete callback, and
        // all three last 0.5 seconds.
        iTween.MoveBy(this.gameObject, iTween.Hash("y", 0.2f, "time", 0.5f, "easeType", iTween.EaseType.easeOutQuad, "oncomplete", "boxLeftAnimFinished", "oncompletetarget", this.gameObject));
        iTween.RotateAdd(this.gameObject, iTween.Hash("x", 50f, "time", 0.5f, "easeType", iTween.EaseType.easeInOutQuad));
        iTween.RotateAdd(boxLcap, iTween.Hash("x", -100f, "time", 0.5f, "easeType", iTween.EaseType.easeInOutQuad));
    }

    private void setBoxLeftdefPos()
    {
        this.transform.position = boxPos;
        this.transform.eulerAngles = boxRot;
        boxLcap.transform.eulerAngles = capRot;
    }

    /// <summary>
    /// Called by iTween after the drop. The collider stays off so the box can't be clicked during
    /// the second step.
    /// </summary>
    private void moveForwardFinished()
    {
        this.GetComponent<Collider>().enabled = false;
        boxLclearAnim();
    }

    /// <summary>
    /// Ends the object-animation mode started by the click.
    /// </summary>
    private void boxLeftAnimFinished()
    {
        gameMainManager.objAnimationOff();
    }
}
