/*
 * Plays a one-time mechanism on item 4's dialog model: the first click sets gimmick flag 7, turns
 * the stored item 4 into item 27, disables further clicks and runs sound, camera and rotation
 * animations.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class item4DManager : MonoBehaviour, IPointerClickHandler
{
    public ItemBoxesManager itemBoxesManager;
    public RoomItemManager roomItemManager;
    public GameObject pilamidObj;
    public GameObject[] plates;

    public void OnPointerClick (PointerEventData _eventData) {
        // Flag 7 guards the action, so later clicks or reopened dialogs do nothing.
        if(FlagManager.Instance.gimmickFlagNo[7] == 0){
            FlagManager.Instance.saveGimmickFlag(7, 1);
            itemBoxesManager.changeItemNo(4, 27);
            GetComponent<Collider>().enabled = false;
            SoundController.Instance.PlaySE("stove-burner-stop1");
            roomItemManager.changeItemDlgCameraFOV(20f, 1.2f);
            // iTween calls item4DanimFinished by name once the pyramid reaches 180 degrees on x
            // after 1.2 seconds.
            iTween.RotateTo(pilamidObj, iTween.Hash("rotation", new Vector3(180f, 0f, 0f), "time", 1.2f,
            "easeType", iTween.EaseType.easeOutQuad, "oncomplete", "item4DanimFinished", "oncompletetarget", this.gameObject));
            // Each plate turns 120 degrees about y, with durations from 0.4 to 1.0 seconds so they
            // stop one after another; plates needs at least four entries.
            iTween.RotateAdd(plates[0], iTween.Hash("y", 120, "time", 0.4f, "easeType", iTween.EaseType.easeInOutQuad));
            iTween.RotateAdd(plates[1], iTween.Hash("y", 120, "time", 0.6f, "easeType", iTween.EaseType.easeInOutQuad));
            iTween.RotateAdd(plates[2], iTween.Hash("y", 120, "time", 0.8f, "easeType", iTween.EaseType.easeInOutQuad));
            iTween.RotateAdd(plates[3], iTween.Hash("y", 120, "time", 1.0f, "easeType", iTween.EaseType.easeInOutQuad));
        }
    }

    public void item4DanimFinished(){
    }
}
