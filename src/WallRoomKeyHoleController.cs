/*
 * A keyhole that unlocks the wall-room door. At level 2 a click that uses item 2 sets flag 29 to
 * 1, turns the keyhole off and lets the door open. Its collider is on only at level 2 while flag
 * 29 is 0 and flag 24 is above 0.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class WallRoomKeyHoleController : MonoBehaviour, IPointerDownHandler, IPointerClickHandler
{
    //-------- 추가 인스펙터 정보 --------
    public GameMainManager gameMainManager;
    public MainCameraManager mainCameraManager;
    public ItemManager itemManager;
    public WallRoomDoorManager wallRoomDoorManager;

	//-------- 추가 인스펙터 정보 끝 --------
    private bool isSwipable;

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
        // itemUse(2) comes last, so it is called only when game status and flag 29 pass.
        if(gameMainManager.checkGameStatus() && FlagManager.Instance.gimmickFlagNo[29] == 0 && itemManager.itemUse(2))
        {
            FlagManager.Instance.saveGimmickFlag(29, 1);
            // Turned off at once, so the used keyhole cannot be clicked again.
            this.GetComponent<Collider>().enabled = false;

            SoundController.Instance.PlaySE("key-in1");
        }
    }

    void cameraPosLevelChanged()
    {
        changeMyCollider();
    }

	void initialSetUp()
	{
        changeMyCollider();

        // At level 2 changeMyCollider leaves the collider unchanged when flag 29 is set, so this
        // turns it off after a load.
        if (FlagManager.Instance.gimmickFlagNo[29] > 0)
        {
            this.GetComponent<Collider>().enabled = false;
        }
	}

	void changeMyCollider()
	{
		if (mainCameraManager.checkCameraPosLevel () == 2) {
            // At level 2 a failed check leaves the collider in its current state rather than
            // turning it off.
            if (FlagManager.Instance.gimmickFlagNo[29] == 0 && FlagManager.Instance.gimmickFlagNo[24] > 0)
            {
                this.GetComponent<Collider>().enabled = true;
            }
		} else {
			this.GetComponent<Collider> ().enabled = false;
		}
	}
}
