/*
 * Shows a paper that, when tapped at camera level 1, moves the camera to a level-2 close-up. Its
 * collider is on only at level 1. In Start it turns the paper over if gimmick flag 21 is set,
 * which reproduces the flip that LensHintStringManager applies when it first saves that flag.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class LensHintPaperManager : MonoBehaviour, IPointerDownHandler, IPointerClickHandler {
	public GameMainManager gameMainManager;
	public MainCameraManager mainCameraManager;

	/// <summary>
	/// LensHintStringManager registers this same pose as its level-2 view, so the two objects share
	/// this close-up.
	/// </summary>
	private static Vector3 cPos = new Vector3 (-2.861f, 1.827f, 0.7095f);
	private static Vector3 cAngles = new Vector3 (50f, 270f, 0f);
	private static float cFieldOfView = 40f;

	private static Vector3 cSBPos = new Vector3 (0.1f, 1.54f, 0.8f);
	private static Vector3 cSBAngles = new Vector3 (15f, 270f, 0f);
	private static float cSBFieldOfView = 60f;

	private bool isSwipable;

	void Awake(){
		NotificationCenter.DefaultCenter.AddObserver (this, "initialSetUp");
		NotificationCenter.DefaultCenter.AddObserver (this, "cameraPosLevelChanged");
	}

	void Start(){
		if (FlagManager.Instance.gimmickFlagNo [21] > 0) {
			this.transform.Rotate (180, 0, 0);
		}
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
			mainCameraManager.setCameraInfo (cSBPos, cSBAngles, cSBFieldOfView, 1);
			mainCameraManager.setCameraInfo (cPos, cAngles, cFieldOfView, 2);
			mainCameraManager.moveCameraPos(false,2);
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
		if (mainCameraManager.checkCameraPosLevel () == 1) {
			this.GetComponent<Collider> ().enabled = true;
		} else {
			this.GetComponent<Collider> ().enabled = false;
		}
	}
}
