/*
 * A clickable wall area that moves the camera into the next room. On an allowed click it writes
 * fixed poses into camera slots 1 and 2, then asks MainCameraManager to move toward level 2, or
 * back one level when isSwipable is set. Its collider is on only at level 1 once flag 24 is set.
 * It re-checks this on the "initialSetUp" and "cameraPosLevelChanged" notifications.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class WallRoomAreaController : MonoBehaviour, IPointerDownHandler, IPointerClickHandler
{
    //-------- 추가 인스펙터 정보 --------
    public GameMainManager gameMainManager;
    public MainCameraManager mainCameraManager;
    public bool isSwipable;

	//-------- 추가 인스펙터 정보 끝 --------

    private static Vector3 cPos = new Vector3(-3.626f, 2.365f, 4.399f);
    private static Vector3 cAngles = new Vector3(0f, 0f, 0f);
    private static float cFieldOfView = 60f;

    /// <summary>
    /// The cSB values are written to slot 1 and the c values to slot 2.
    /// </summary>
    private static Vector3 cSBPos = new Vector3(-3.5f, 1.82f, 3.29f);
    private static Vector3 cSBAngles = new Vector3(0f, 0f, 0f);
    private static float cSBFieldOfView = 93f;

    void Awake()
    {
		// Observers are matched by method name, so the methods below must keep these exact names.
		NotificationCenter.DefaultCenter.AddObserver(this, "initialSetUp");
		NotificationCenter.DefaultCenter.AddObserver(this, "cameraPosLevelChanged");
    }

    public void OnPointerDown(PointerEventData _eventData)
    {
        gameMainManager.checkSelectedObj(isSwipable);
    }

    public void OnPointerClick(PointerEventData _eventData)
    {
		if (gameMainManager.checkGameStatus()) {
			// Slot 1 is overwritten before every move, so a later swipe back returns to this fixed
			// pose rather than one captured after a turn.
			mainCameraManager.setCameraInfo (cSBPos, cSBAngles, cSBFieldOfView, 1);
			mainCameraManager.setCameraInfo (cPos, cAngles, cFieldOfView, 2);

			// With isSwipable true, moveCameraPos treats this as a swipe back.
			mainCameraManager.moveCameraPos (isSwipable, 2);
		}
    }

	void cameraPosLevelChanged()
	{
		changeMyCollider ();
	}

	void initialSetUp()
	{
        changeMyCollider();
    }

	void changeMyCollider()
	{
		if (mainCameraManager.checkCameraPosLevel () == 1 && FlagManager.Instance.gimmickFlagNo [24] > 0) {
			this.GetComponent<Collider> ().enabled = true;
		} else {
			this.GetComponent<Collider> ().enabled = false;
		}
	}

    /// <summary>
    /// Turns the collider on with no level or flag check; the next notification applies the checks
    /// again.
    /// </summary>
    public void enableWallRoomAreaCollider()
    {
        this.GetComponent<Collider>().enabled = true;
    }
}
