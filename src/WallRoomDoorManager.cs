/*
 * A door in the next room that opens by rotation. Its collider is on only at camera level 2, and a
 * click opens it once flag 29 is set, which the keyhole sets. Leaving level 2 closes an open door.
 * Opening and closing turn the door 90 degrees on its local Z over half a second, with
 * objAnimationOn and objAnimationOff around each tween.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class WallRoomDoorManager : MonoBehaviour, IPointerDownHandler, IPointerClickHandler
{
    //-------- 추가 인스펙터 정보 --------
    public GameMainManager gameMainManager;
    public MainCameraManager mainCameraManager;

	//-------- 추가 인스펙터 정보 끝 --------
    private bool isSwipable;

    /// <summary>
    /// Set when the animation starts, not when it ends, so a second click during opening does not
    /// start another rotation.
    /// </summary>
    private bool isWallRoomDoorOpen;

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
        // Only a closed door with flag 29 set can be opened.
        if (gameMainManager.checkGameStatus() && FlagManager.Instance.gimmickFlagNo[29] > 0 && !isWallRoomDoorOpen)
        {
            openWallRoomDoor();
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
		if (mainCameraManager.checkCameraPosLevel () == 2) {
			this.GetComponent<Collider> ().enabled = true;
		} else {
			this.GetComponent<Collider> ().enabled = false;
            // Closing on leave keeps the door's rotation in step with isWallRoomDoorOpen, since
            // the open state is not saved to flags.
            if (isWallRoomDoorOpen)
            {
                closeWallRoomDoor();
            }
		}
	}

    public void openWallRoomDoor()
    {
        gameMainManager.objAnimationOn();
        isWallRoomDoorOpen = true;

        // Only opening plays a sound.
        SoundController.Instance.PlaySE("door-open1");
        iTween.RotateAdd(this.gameObject, iTween.Hash("z", -90f, "time", 0.5f, "easeType", iTween.EaseType.easeOutSine, "oncomplete", "wDoorAnimFinished", "oncompletetarget", this.gameObject));
    }

    public void closeWallRoomDoor()
    {
        gameMainManager.objAnimationOn();
        isWallRoomDoorOpen = false;

        iTween.RotateAdd(this.gameObject, iTween.Hash("z", 90f, "time", 0.5f, "easeType", iTween.EaseType.easeOutSine, "oncomplete", "wDoorAnimFinished", "oncompletetarget", this.gameObject));
    }

    /// <summary>
    /// Called by name as the iTween oncomplete for both directions.
    /// </summary>
    public void wDoorAnimFinished()
    {
        gameMainManager.objAnimationOff();
    }
}
