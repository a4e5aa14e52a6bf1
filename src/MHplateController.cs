/*
 * A plate that is removed with one click at camera level 1, once the flag in screwFlagNo is set.
 * Removing it saves the plate flag and destroys its room object by the id on its RoomItemObjID
 * component.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class MHplateController : MonoBehaviour, IPointerDownHandler, IPointerClickHandler
{
    public GameMainManager gameMainManager;
    public MainCameraManager mainCameraManager;
    public RoomObjManager roomObjManager;
    bool isSwipable = false;

    /// <summary>
    /// Gimmick flag indexes set per instance. The plate flag records removal, and the screw flag
    /// must be nonzero first.
    /// </summary>
    public int plateFlagNo;
    public int screwFlagNo;

    void Awake()
    {
        //通知センターに登録(第一引数:オブザーバ(通常this)、第二引数:通知名)
        NotificationCenter.DefaultCenter.AddObserver(this, "cameraPosLevelChanged");
    }

    void Start()
    {
        // Sets the collider here because this script listens only for camera level changes.
        changeMyCollider();
    }

    public void OnPointerDown(PointerEventData _eventData)
    {
        gameMainManager.checkSelectedObj(isSwipable);
    }

    public void OnPointerClick(PointerEventData _eventData)
    {
        // Once the plate flag is nonzero, clicks do nothing, even though the collider stays on at
        // level 1.
        if (gameMainManager.checkGameStatus() && mainCameraManager.checkCameraPosLevel() == 1
            && FlagManager.Instance.gimmickFlagNo[plateFlagNo] == 0
            && FlagManager.Instance.gimmickFlagNo[screwFlagNo] > 0){

            FlagManager.Instance.saveGimmickFlag(plateFlagNo, 1);
            roomObjManager.destroyRoomObj(this.GetComponent<RoomItemObjID>().roomObjId);

            SoundController.Instance.PlaySE("go-piece1");
        }
    }

    void cameraPosLevelChanged()
    {
        changeMyCollider();
    }

    void changeMyCollider()
    {
        if (mainCameraManager.checkCameraPosLevel() == 1) {
            this.GetComponent<BoxCollider>().enabled = true;
        } else {
            this.GetComponent<BoxCollider>().enabled = false;
        }
    }
}
