/*
 * Drives the string object seen from the paper close-up. While gimmick flag 21 is 0, a tap tries
 * to use item 25. After that, a tap zooms to a level-3 top-down view with a narrow 15 degree field
 * of view. The collider is enabled only at camera level 2.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class LensHintStringManager : MonoBehaviour, IPointerDownHandler, IPointerClickHandler {
	public GameMainManager gameMainManager;
	public MainCameraManager mainCameraManager;
	public ItemManager itemManager;
	public RoomItemManager roomItemManager;

	public GameObject lensHintPaper;
	public SignalObjManager signalObjManager;

	private static Vector3 cPos = new Vector3 (-3.418f, 1.53f, 0.7095f);
	private static Vector3 cAngles = new Vector3 (90f, 270f, 0f);
	private static float cFieldOfView = 15f;

	private static Vector3 cSBPos = new Vector3 (-2.861f, 1.827f, 0.7095f);
	private static Vector3 cSBAngles = new Vector3 (50f, 270f, 0f);
	private static float cSBFieldOfView = 40f;

	private bool isSwipable;

	void Awake(){
		NotificationCenter.DefaultCenter.AddObserver (this, "initialSetUp");
		NotificationCenter.DefaultCenter.AddObserver (this, "cameraPosLevelChanged");
	}

	//ポインタが押された瞬間
	public void OnPointerDown (PointerEventData _eventData)
	{
		gameMainManager.checkSelectedObj (isSwipable);
	}

	//ポインタタップ
	public void OnPointerClick (PointerEventData _eventData)
	{
		if (gameMainManager.checkGameStatus ()) {
			// The tap that places item 25 does not zoom. The zoom needs a later tap once the flag
			// is set.
			if (FlagManager.Instance.gimmickFlagNo [21] == 0) {
				if (itemManager.itemUse (25)) {
					FlagManager.Instance.saveGimmickFlag (21, 1);
					roomItemManager.setRoomItem (25, false);
					SoundController.Instance.PlaySE ("cup-put1");
					// Turns the paper over immediately. LensHintPaperManager repeats this flip in
					// Start from the saved flag, so the turned state carries over.
					lensHintPaper.transform.Rotate (180, 0, 0);
					// Signal gimmick 1 is activated only on this first placement.
					signalObjManager.activateSignalGimmick (1);
				}
			} else if (FlagManager.Instance.gimmickFlagNo [21] > 0){
				mainCameraManager.setCameraInfo (cSBPos, cSBAngles, cSBFieldOfView, 2);
				mainCameraManager.setCameraInfo (cPos, cAngles, cFieldOfView, 3);
				mainCameraManager.moveCameraPos (false, 3);
			}
		}
	}

	#region Notification method
	void cameraPosLevelChanged ()
	{
		changeMyCollider ();
	}

	void initialSetUp ()
	{
		changeMyCollider ();

	}
	#endregion

	void changeMyCollider ()
	{
		if (mainCameraManager.checkCameraPosLevel () == 2) {
			this.GetComponent<Collider> ().enabled = true;
		} else {
			this.GetComponent<Collider> ().enabled = false;
		}
	}
}
