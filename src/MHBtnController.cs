/*
 * Forwards a press on this button to gameMainManager and, on click, calls mhBtnPushed on the
 * MHManager of magicHand with the side and direction set in the inspector. Its collider follows
 * the camera level, so the button takes input only at level 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MHBtnController : MonoBehaviour, IPointerDownHandler, IPointerClickHandler
{
    public GameMainManager gameMainManager;
    public MainCameraManager mainCameraManager;

    public GameObject magicHand;

    private bool isSwipable = false;
    public bool isMHleft = false;
    /// <summary>
    /// Chooses the direction passed to mhBtnPushed. MHManager ignores the press when the arm is
    /// already in that position.
    /// </summary>
    public bool isMHbtnUp = false;

    // Use this for initialization
    void Awake()
    {
        NotificationCenter.DefaultCenter.AddObserver(this, "initialSetUp");
        NotificationCenter.DefaultCenter.AddObserver(this, "cameraPosLevelChanged");
    }

    //down-1st method
    public void OnPointerDown(PointerEventData _eventData)
    {
        gameMainManager.checkSelectedObj(isSwipable);
    }

    //down-2nd method
    public void OnPointerClick(PointerEventData _eventData)
    {
        if (gameMainManager.checkGameStatus()) {
            magicHand.GetComponent<MHManager>().mhBtnPushed(isMHleft,isMHbtnUp);
        }
    }


    #region Notification Methods

    void cameraPosLevelChanged()
    {
        changeMyCollider();
    }

    void initialSetUp()
    {
        changeMyCollider();
    }

    //make this object collider disabled at looking "Shelf BackGround" pos
    private void changeMyCollider()
    {
        // The button is enabled only at level 1, the opposite of MHManager's level-0 rule, so the
        // hand and its buttons never take clicks at the same camera level.
        if (mainCameraManager.checkCameraPosLevel() == 1)
        {
            GetComponent<Collider>().enabled = true;
        }
        else
        {
            GetComponent<Collider>().enabled = false;
        }
    }

    #endregion
}
