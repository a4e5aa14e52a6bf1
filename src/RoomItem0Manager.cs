/*
 * Lets the player pick up item 0 from the room once. The pickup works only at camera level 2,
 * where the sphere collider is enabled. Gimmick flag 0 records the pickup; it is saved before the
 * room object is destroyed and blocks any repeat.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class RoomItem0Manager : MonoBehaviour, IPointerDownHandler, IPointerClickHandler
{

    public GameMainManager gameMainManager;
    public ItemManager itemManager;
    public MainCameraManager mainCameraManager;
    public RoomItemManager roomItemManager;

    /// <summary>
    /// Never assigned here, so pointer down always reports a non-swipable object and camera swipes
    /// remain possible.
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
            if (this.mainCameraManager.checkCameraPosLevel() == 2)
            {
                if (FlagManager.Instance.gimmickFlagNo[0] == 0)
                {
                    this.itemManager.itemGet(0);
                    FlagManager.Instance.saveGimmickFlag(0,1);
                    this.roomItemManager.destroyRoomObj(0);
                }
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
            this.GetComponent<SphereCollider>().enabled = true;
        }
        else
        {
            this.GetComponent<SphereCollider>().enabled = false;
        }
    }
}
