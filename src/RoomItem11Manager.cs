/*
 * Runs the room pickup for item 11. A click at camera level 2 grants the item once, provided flag
 * 83 is set, then saves the pickup flag and destroys the room object. The collider follows the
 * camera level on Start and on each "cameraPosLevelChanged" notification.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Item 11's pickup, active at camera level 2 while drawer 1 is open (flag 83). Flag 18 records the
/// pickup.
/// </summary>
public class RoomItem11Manager : MonoBehaviour, IPointerDownHandler, IPointerClickHandler
{

    public GameMainManager gameMainManager;
    public ItemManager itemManager;
    public MainCameraManager mainCameraManager;
    public RoomItemManager roomItemManager;

    /// <summary>
    /// Left false, so pressing this object never blocks camera swipes.
    /// </summary>
    private bool isSwipable;

    void Awake()
    {
        NotificationCenter.DefaultCenter.AddObserver(this, "cameraPosLevelChanged");
    }

    // Use this for initialization
    void Start () 
    {
        this.changeMyCollider();
    }

    public void OnPointerDown(PointerEventData _eventData)
    {
        this.gameMainManager.checkSelectedObj(this.isSwipable);
    }
    public void OnPointerClick(PointerEventData _eventData)
    {
        if (this.gameMainManager.checkGameStatus())
        {
            switch (this.mainCameraManager.checkCameraPosLevel())
            {
                case 0:
                    break;
                case 1:
                    break;
                case 2:
                    // Both conditions are checked on each click: flag 18 must still be 0 and flag
                    // 83 must be set. Repeated clicks therefore cannot grant the item twice.
                    if (FlagManager.Instance.gimmickFlagNo[18] == 0 && FlagManager.Instance.gimmickFlagNo[83] > 0)
                    {
                        
                        this.itemManager.itemGet(11);
                        FlagManager.Instance.saveGimmickFlag(18, 1);
                        this.roomItemManager.destroyRoomObj(11);
                    }
                    break;
            }

        }
    }

    private void cameraPosLevelChanged()
    {
        this.changeMyCollider();
    }

    private void changeMyCollider()
    {
        // The collider depends only on the camera level, so at level 2 it stays clickable whatever
        // the flags; the click test above does the gating.
        if (this.mainCameraManager.checkCameraPosLevel() == 2)
        {
            this.GetComponent<BoxCollider>().enabled = true;
        }
        else
        {
            this.GetComponent<BoxCollider>().enabled = false;
        }
    }
}
