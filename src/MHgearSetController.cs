/*
 * Lets the player place item 17 on a shaft of the hand mechanism, or take it back; isMHleft picks
 * the shaft. Gimmick flag 35 tracks the left shaft and flag 36 the right, with 0 meaning empty and
 * 1 meaning filled. MHManager.mhBtnPushed reads the same flags and does nothing for a side whose
 * flag is 0, so the arm responds only after the gear is placed here. The collider follows the
 * camera level in the same way as the hand buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MHgearSetController : MonoBehaviour, IPointerDownHandler, IPointerClickHandler
{
    public GameMainManager gameMainManager;
    public MainCameraManager mainCameraManager;
    public ItemManager itemManager;
    public RoomItemManager roomItemManager;

    private bool isSwipable = false;
    public bool isMHleft = false;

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
        if (gameMainManager.checkGameStatus())
        {
            if (isMHleft)
            {
                //shaft left is not set
                if (FlagManager.Instance.gimmickFlagNo[35] == 0)
                {
                    //gear set_left success
                    if (itemManager.itemUse(17))
                    {
                        FlagManager.Instance.saveGimmickFlag(35, 1);
                        roomItemManager.setRoomItem(17, false);

                        SoundController.Instance.PlaySE("go-piece1");
                    }
                }
                else if (FlagManager.Instance.gimmickFlagNo[35] == 1)
                {
                    //get gear from shaft left
                    itemManager.itemGet(17);
                    // Setting the flag back to 0 makes MHManager.mhBtnPushed ignore this side's
                    // arm buttons again.
                    FlagManager.Instance.saveGimmickFlag(35, 0);
                    roomItemManager.destroyRoomObj(17);
                }
            }
            else if (!isMHleft)
            {
                //shaft right is not set
                if (FlagManager.Instance.gimmickFlagNo[36] == 0)
                {
                    //gear set_right success
                    if (itemManager.itemUse(17))
                    {
                        FlagManager.Instance.saveGimmickFlag(36, 1);
                        roomItemManager.setRoomItem(17, false);

                        SoundController.Instance.PlaySE("go-piece1");
                    }
                }
                else if (FlagManager.Instance.gimmickFlagNo[36] == 1)
                {
                    //get gear from shaft right
                    itemManager.itemGet(17);
                    FlagManager.Instance.saveGimmickFlag(36, 0);
                    roomItemManager.destroyRoomObj(17);
                }
            }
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

    //make this object collider disabled at looking "Room pos" pos
    private void changeMyCollider()
    {
        // Uses level 1, as MHBtnController does, so gear shafts and arm buttons take clicks at the
        // same camera level.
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
