/*
 * Handles the two stone slots at camera level 1, which are clickable only at that level. The red
 * slot takes item 14 once and sets gimmick flag 70. The blue slot takes item 15 and sets flag 71,
 * and a later click returns item 15, clears flag 71 and removes the room object. StageJboxManager
 * needs flags 70 and 71 above 0 to open, so taking the blue stone back blocks that until it is
 * placed again.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class StagePanelJController : MonoBehaviour,IPointerDownHandler, IPointerClickHandler
{
    public GameMainManager gameMainManager;
    public MainCameraManager mainCameraManager;
    public ItemManager itemManager;
    public RoomItemManager roomItemManager;
    public bool isSwipable;
    public bool isRedStoneBox;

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
            if(isRedStoneBox == true){
                //No.70 no=red stone
                if(FlagManager.Instance.gimmickFlagNo[70] == 0){
                    // When itemUse fails, the flag and the room stay as they were.
                    if (itemManager.itemUse(14)){
                        FlagManager.Instance.saveGimmickFlag(70, 1);
                        roomItemManager.setRoomItem(14, false);
                        SoundController.Instance.PlaySE("go-piece1");
                        //item is returned in itemmanegor itemUse()
                    }
                }
            }else if(isRedStoneBox == false){
                //No.71 yes=blue stone
                if(FlagManager.Instance.gimmickFlagNo[71] == 0){
                    if (itemManager.itemUse(15)){
                        FlagManager.Instance.saveGimmickFlag(71, 1);
                        roomItemManager.setRoomItem(15, false);
                        SoundController.Instance.PlaySE("go-piece1");
                        //item is returned in itemmanegor itemUse()
                    }
                }else if(FlagManager.Instance.gimmickFlagNo[71] > 0){
                    itemManager.itemGet(15);
                    FlagManager.Instance.saveGimmickFlag(71, 0);
                    roomItemManager.destroyRoomObj(15);
                } 
            }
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
        if (mainCameraManager.checkCameraPosLevel() == 1){
            GetComponent<Collider>().enabled = true;
        }else{
            GetComponent<Collider>().enabled = false;
        }
    }
}
