/*
 * Runs the room pickup for item 10. A click at camera level 2 with the required flag set adds the
 * item, saves the pickup flag and destroys the room object. The box collider is refreshed on Start
 * and on each "cameraPosLevelChanged" notification.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Item 10's pickup, active at camera level 2 while drawer 1 is open (flag 83). Flag 17 records the
/// pickup.
/// </summary>
public class RoomItem10Manager : MonoBehaviour, IPointerDownHandler, IPointerClickHandler
{

    public GameMainManager gameMainManager;
    public ItemManager itemManager;
    public MainCameraManager mainCameraManager;
    public RoomItemManager roomItemManager;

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
            // Levels 0 and 1 do nothing; only level 2 can grant the item.
            switch (this.mainCameraManager.checkCameraPosLevel())
            {
                case 0:
                    break;
                case 1:
                    break;
                case 2:
                    // Only flag 83 gates the pickup here. Flag 17 is consulted only where the
                    // collider is enabled.
                    if (FlagManager.Instance.gimmickFlagNo[83] > 0)
                    {
                        this.itemManager.itemGet(10);
                        FlagManager.Instance.saveGimmickFlag(17, 1);
                        this.roomItemManager.destroyRoomObj(10);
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
        if (mainCameraManager.checkCameraPosLevel() == 2)
        {
            // At level 2 the collider is enabled only while flag 17 is still 0. Once flag 17 is
            // set, the collider keeps whatever state it already had.
            if (FlagManager.Instance.gimmickFlagNo[17] == 0)
            {
                this.GetComponent<BoxCollider>().enabled = true;
            }
        }
        else
        {
            this.GetComponent<BoxCollider>().enabled = false;
        }
    }
}
