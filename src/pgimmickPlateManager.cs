/*
 * Lets the player turn one ring of a dial by dragging around the screen position of plate3.
 * OnBeginDrag measures the pointer's distance from that centre. OnDrag rotates the ring about its
 * local y axis and adds each step to totalAngle. OnEndDrag folds the total into one turn, snaps it
 * to a multiple of 90 with a short tween and adds the snapped value to inputAngle. The tween's
 * completion calls plateAnimFinished, which reports inputAngle under this ring's ringNo until flag
 * 9 is set.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class pgimmickPlateManager : MonoBehaviour,IPointerDownHandler,IBeginDragHandler,IDragHandler,IEndDragHandler {
	public GameMainManager gameMainManager;
	public MainCameraManager mainCameraManager;
	public GameObject plate3;
	public pgimmickPlate3Manager pManager;
	public int ringNo;

	private Vector3 centerPos;
	private float startAngle;
	/// <summary>
	/// Pixel distance from the centre to where the drag began. It sets both the square in which
	/// drag input counts and the degrees per pixel.
	/// </summary>
	private float plateRange;
	private float radXY;
	private float totalAngle;
	/// <summary>
	/// Snapped rotation built up over all drags since initialSetUp.
	/// </summary>
	private float inputAngle;
	public float plateAnimTime;
	private bool isSwipable=true;
	private int myCameraPosLevel = 1;

	void Awake(){
		NotificationCenter.DefaultCenter.AddObserver (this, "initialSetUp");
		NotificationCenter.DefaultCenter.AddObserver (this, "cameraPosLevelChanged");
	}

	#region Notification method
	void cameraPosLevelChanged ()
	{
		changeMyCollider ();
	}

	void initialSetUp ()
	{
		changeMyCollider ();
		// Each setup restarts the stored angle at 0 and does not rotate the ring back, except that
		// a solved puzzle restores the (180, 0, 90) pose.
		inputAngle = 0;

		if (FlagManager.Instance.gimmickFlagNo [9] > 0) {
			this.transform.localEulerAngles = new Vector3 (180, 0, 90);
		}
	}
	#endregion

	void changeMyCollider ()
	{
		if (mainCameraManager.checkCameraPosLevel () == this.myCameraPosLevel) {
			// After the solve (flag 9), the ring stays untappable even at its own camera level.
			if (FlagManager.Instance.gimmickFlagNo [9] == 0) {
				this.GetComponent<Collider> ().enabled = true;
			} else {
				this.GetComponent<Collider> ().enabled = false;
			}
		} else {
			this.GetComponent<Collider> ().enabled = false;
		}
	}

	//ポインタが押された瞬間
	public void OnPointerDown (PointerEventData _eventData)
	{
		gameMainManager.checkSelectedObj (isSwipable);
	}

	public void OnBeginDrag(PointerEventData _eventData){
		centerPos = Camera.main.WorldToScreenPoint (plate3.transform.position);

		plateRange = Vector2.Distance (new Vector2 (centerPos.x, centerPos.y), _eventData.position);
		// A pointer movement equal to plateRange turns the ring 45 degrees: with plateRange 200
		// px, radXY is 0.225, so a 10 px move adds 2.25 degrees. A drag that starts exactly on the
		// centre gives plateRange 0, and the bounds checks in OnDrag can then never pass.
		radXY = 45 / plateRange;
		totalAngle = 0;
	}

	public void OnDrag(PointerEventData _eventData){
		// Input outside the square of half-width plateRange around the centre is ignored, so the
		// ring stops turning if the pointer goes farther out than where the drag started.
		if (_eventData.position.x < centerPos.x + plateRange) {
			if (_eventData.position.x > centerPos.x - plateRange) {
				if (_eventData.position.y < centerPos.y + plateRange) {
					if (_eventData.position.y > centerPos.y - plateRange) {

						float plusAngle = 0;
						// The delta signs are flipped by quadrant so that clockwise pointer motion
						// on screen gives a positive angle in all four quadrants. A pointer
						// exactly on the centre's row or column adds nothing.
						if (_eventData.position.x > centerPos.x) {
							if (_eventData.position.y > centerPos.y) {
								plusAngle = radXY * _eventData.delta.x + (radXY * _eventData.delta.y * -1);
							} else if (_eventData.position.y < centerPos.y) {
								plusAngle = radXY * _eventData.delta.x * -1 + (radXY * _eventData.delta.y * -1);
							}
						} else if (_eventData.position.x < centerPos.x) {
							if (_eventData.position.y < centerPos.y) {
								plusAngle = radXY * _eventData.delta.x * -1 + (radXY * _eventData.delta.y);
							} else if (_eventData.position.y > centerPos.y) {
								plusAngle = radXY * _eventData.delta.x + (radXY * _eventData.delta.y);
							}
						} 

						totalAngle = totalAngle + plusAngle;
						this.transform.Rotate (new Vector3 (0, plusAngle, 0));
					}
				}
			}
		}
	}
		
	public void OnEndDrag(PointerEventData _eventData){
		int round;
		// Strips whole turns toward zero while keeping the sign: 725.3 gives round 2 and leaves
		// 5.3, and -400 gives round -1 and leaves -40.
		if (totalAngle > 0) {
			round = Mathf.FloorToInt (totalAngle / 360);
		} else {
			round = Mathf.CeilToInt (totalAngle / 360);
		}
		totalAngle = totalAngle - round * 360;
 

		// Only a non-whole total is snapped. A whole total such as exactly 90 goes straight to the
		// else branch with no tween, so plateAnimFinished does not run for that drag.
		if (Mathf.Abs (totalAngle) % 1 != 0) {
			// The ranges below cover every non-zero total without overlap, so exactly one of them
			// matches. In each, the inputAngle update reduces to adding the nearest multiple of
			// 90: for 100.3 the ring turns back 10.3 and inputAngle grows by 90.
			if (totalAngle > 315 && totalAngle < 360 || totalAngle > 0 && totalAngle < 45) {
				if (totalAngle < 45) {
					iTween.RotateAdd (this.gameObject, iTween.Hash ("y", -totalAngle, "time", 0.1f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "plateAnimFinished", "oncompletetarget", this.gameObject));
					inputAngle = inputAngle + totalAngle + -totalAngle;
				} else {
					iTween.RotateAdd (this.gameObject, iTween.Hash ("y", 360 - totalAngle, "time", 0.1f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "plateAnimFinished", "oncompletetarget", this.gameObject));
					inputAngle = inputAngle + totalAngle + (360 - totalAngle);
				}
			}

			if (totalAngle > 225 && totalAngle <= 315) {
				if(totalAngle>270){
					iTween.RotateAdd (this.gameObject, iTween.Hash ("y", -(totalAngle - 270), "time", 0.1f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "plateAnimFinished", "oncompletetarget", this.gameObject));
					inputAngle = inputAngle + totalAngle + -(totalAngle - 270);
				}else{
					iTween.RotateAdd (this.gameObject, iTween.Hash ("y", 270 - totalAngle, "time", 0.1f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "plateAnimFinished", "oncompletetarget", this.gameObject));
					inputAngle = inputAngle + totalAngle + (270 - totalAngle );
				}
			} 

			if (totalAngle > 135 && totalAngle <= 225) {
				if (totalAngle > 180) {
					iTween.RotateAdd (this.gameObject, iTween.Hash ("y", -(totalAngle - 180), "time", 0.1f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "plateAnimFinished", "oncompletetarget", this.gameObject));
					inputAngle = inputAngle + totalAngle + -(totalAngle - 180);
				} else {
					iTween.RotateAdd (this.gameObject, iTween.Hash ("y", 180 - totalAngle, "time", 0.1f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "plateAnimFinished", "oncompletetarget", this.gameObject));
					inputAngle = inputAngle + totalAngle + (180 - totalAngle);
				}
			}

			if (totalAngle >= 45 && totalAngle <= 135) {
				if(totalAngle>90){
					iTween.RotateAdd (this.gameObject, iTween.Hash ("y", -(totalAngle - 90), "time", 0.1f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "plateAnimFinished", "oncompletetarget", this.gameObject));
					inputAngle = inputAngle + totalAngle + -(totalAngle - 90);
				}else{
					iTween.RotateAdd (this.gameObject, iTween.Hash ("y", 90 - totalAngle, "time", 0.1f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "plateAnimFinished", "oncompletetarget", this.gameObject));
					inputAngle = inputAngle + totalAngle + (90 - totalAngle );
				}
			}

			// Negative totals mirror the positive ones: -100.3 turns forward 10.3 and inputAngle
			// drops by 90, while -340.5 turns a further 19.5 the same way to reach -360, and
			// inputAngle drops by 360.
			if (totalAngle < -315 && totalAngle > -360 || totalAngle < 0 && totalAngle > -45) {
				if (totalAngle > -45) {
					iTween.RotateAdd (this.gameObject, iTween.Hash ("y", -totalAngle, "time", 0.1f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "plateAnimFinished", "oncompletetarget", this.gameObject));
					inputAngle = inputAngle + totalAngle + -totalAngle;
				} else {
					iTween.RotateAdd (this.gameObject, iTween.Hash ("y", -(totalAngle + 360), "time", 0.1f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "plateAnimFinished", "oncompletetarget", this.gameObject));
					inputAngle = inputAngle + totalAngle + -(totalAngle+360);
				}
			}

			if (totalAngle < -225 && totalAngle >= -315) {
				if(totalAngle>-270){
					iTween.RotateAdd (this.gameObject, iTween.Hash ("y", -(totalAngle + 270), "time", 0.1f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "plateAnimFinished", "oncompletetarget", this.gameObject));
					inputAngle = inputAngle + totalAngle + -(totalAngle + 270);
				}else{
					iTween.RotateAdd (this.gameObject, iTween.Hash ("y", -(totalAngle + 270), "time", 0.1f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "plateAnimFinished", "oncompletetarget", this.gameObject));
					inputAngle = inputAngle + totalAngle + -(totalAngle+270 );
				}
			} 

			if (totalAngle < -135 && totalAngle >= -225) {
				if (totalAngle > -180) {
					iTween.RotateAdd (this.gameObject, iTween.Hash ("y", -(totalAngle + 180), "time", 0.1f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "plateAnimFinished", "oncompletetarget", this.gameObject));
					inputAngle = inputAngle + totalAngle - (totalAngle + 180);
				} else {
					iTween.RotateAdd (this.gameObject, iTween.Hash ("y", -(totalAngle + 180), "time", 0.1f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "plateAnimFinished", "oncompletetarget", this.gameObject));
					inputAngle = inputAngle + totalAngle + -(totalAngle + 180);
				}
			}

			if (totalAngle <= -45 && totalAngle>= -135) {
				if(totalAngle>-90){
					iTween.RotateAdd (this.gameObject, iTween.Hash ("y", -(totalAngle + 90), "time", 0.1f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "plateAnimFinished", "oncompletetarget", this.gameObject));
					inputAngle = inputAngle + totalAngle + -(totalAngle + 90);
				}else{
					iTween.RotateAdd (this.gameObject, iTween.Hash ("y", -(totalAngle + 90), "time", 0.1f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "plateAnimFinished", "oncompletetarget", this.gameObject));
					inputAngle = inputAngle + totalAngle + -(totalAngle + 90);
				}
			}
		} else {
			inputAngle = inputAngle + totalAngle;
		}
		// A whole turn or more either way is folded back by one turn (each drag adds at most one),
		// so the angle stays within a single turn.
		if (inputAngle >= 360) {
			inputAngle -= 360;
		} else if (inputAngle <= -360) {
			inputAngle += 360;
		}

		Debug.Log ("inputAngle : " + inputAngle);
	}

	public void disableCollider ()
	{
		this.GetComponent<Collider> ().enabled = false;
	}

	public void startPlateAnimation ()
	{
		string axis = string.Empty;
		// Exact float comparison: only a plateAnimTime of exactly 0.9 turns the ring on y, and any
		// other value turns it on z.
		if (plateAnimTime == 0.9f) {
			axis = "y";
		} else {
			axis = "z";
		}
		iTween.RotateAdd (this.gameObject, iTween.Hash (axis, 180, "time", plateAnimTime, "easeType", iTween.EaseType.easeInOutQuad));
	}

	void plateAnimFinished ()
	{
		// Runs as the snapping tween's oncomplete, so the angle is reported only after the ring
		// has come to rest.
		if (FlagManager.Instance.gimmickFlagNo [9] == 0) {
			pManager.setRingAngles (ringNo, inputAngle);
		}
	}
}
