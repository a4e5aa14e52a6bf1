/*
 * Moves the main camera between stored viewpoints and turns it around a room center. Three
 * parallel four-slot arrays hold a position, angles and field of view for each cameraPosLevel:
 * setCameraInfo writes a slot, and moveCameraPos changes the level, posts "cameraPosLevelChanged"
 * and tweens to that slot. A rotation parents the camera to roomCenter and turns that instead.
 * When a move ends, cameraMoveFinished stores the pose after a rotation and saves all slots
 * through FlagManager unless it was a spot move. It then reports to GameMainManager and advances
 * the play-guide flag 81.
 */
using UnityEngine;

public class MainCameraManager : MonoBehaviour
{
    //-------- 추가 인스펙터 정보 --------
    public GameMainManager gameMainManager;

	public Camera mainCamera;

    //---- Camera position info -------
    /*
     * cameraPosLevel:
     * 0 : 문쪽 시점
     * 1 : CaseSideB가 보이는 기존 시점
     * 2 : 다음 방 시점
    */
    [SerializeField]
    private int cameraPosLevel;
    /// <summary>
    /// Tween durations in seconds, shared by every instance.
    /// </summary>
    private static float cameraMoveTime = 0.4f;
    private static float cameraRotateTime = 0.4f;

	public GameObject roomCenter;

    /// <summary>
    /// Set when a turn around roomCenter starts, so cameraMoveFinished knows to unparent the camera
    /// and capture the pose that results.
    /// </summary>
    private bool isCameraRotate;

    /// <summary>
    /// True while a spot move runs, which keeps cameraMoveFinished from saving camera data.
    /// </summary>
    private bool isSpotMove;

    //---- camera position change point info -------
    //position
    [SerializeField]
    private Vector3[] cSBPos = new Vector3[4];
    /// <summary>
    /// Defaults used by initialSetUp when no saved pose exists: the cDef values go to slot 1 and
    /// the cSBDef values go to slot 0.
    /// </summary>
    private static Vector3 cDefPos = new Vector3(2.43f, 1.81f, 3.23f);
    private static Vector3 cSBDefPos = new Vector3(-3.35f, 1.54f, 1.25f);

    //rotation
    private Vector3[] cSBAngles = new Vector3[4];
    private static Vector3 cDefAngles = new Vector3(20f, 80f, 0f);
    private static Vector3 cSBDefAngles = new Vector3(0f, 90f, 0f);

    //FieldOfView
    private float[] cSBFieldOfView = new float[4];
    private static float cDefFieldOfView = 60f;
    private static float cSBDefFieldOfView = 93f;
    //---- Camera position info end -------

    private float angleForGuide3;

    void Awake()
    {
		// Replaces any inspector value with the Camera on this object.
		mainCamera = this.GetComponent<Camera>();
        iTween.Init(this.gameObject);
        iTween.Init(roomCenter);
    }

    /// <summary>
    /// Swipe back zeroes the current slot and steps down one level. Otherwise the level goes up by
    /// one only if it differs from _nextPosLevel. For example, from level 1 with next 2 it becomes
    /// 2; at 2 it stays 2 and the slot 2 tween simply replays.
    /// </summary>
    public void moveCameraPos(bool _isSwipeback, int _nextPosLevel)
    {
        gameMainManager.cameraMoving();

        if (_isSwipeback)
        {
            // The slot is cleared before the decrement so that the slot being left is the one
            // wiped.
            setCameraInfo(Vector3.zero, Vector3.zero, 93f, cameraPosLevel);
            cameraPosLevel--;
            sendNotification();

            if (FlagManager.Instance.gimmickFlagNo[40] > 0)
            {
                FlagManager.Instance.saveGimmickFlag(40, 0);
            }
        }
        else if(cameraPosLevel != _nextPosLevel)
        {
			cameraPosLevel++;
			sendNotification ();
		}

        // Runs on every call, even when the level did not change.
        moveCameraPosAnim(cameraMoveTime, false);
    }

    public void moveCameraPosAnim(float _animTime, bool _isSpotMove)
    {
        if (_isSpotMove)
        {
            isSpotMove = true;
        }
        else
        {
            isSpotMove = false;
        }

        // Only MoveTo has an oncomplete, so cameraMoveFinished fires once per move. The rotation
        // tween and the field-of-view tween (through changeFieldOfViewValue on each update) run in
        // parallel over the same time.
        iTween.MoveTo(this.gameObject, iTween.Hash("position", cSBPos[cameraPosLevel], "time", _animTime, "easeType", iTween.EaseType.linear, "oncomplete", "cameraMoveFinished", "oncompletetarget", this.gameObject));
        iTween.RotateTo(this.gameObject, iTween.Hash("rotation", cSBAngles[cameraPosLevel], "time", _animTime, "easeType", iTween.EaseType.linear));
        iTween.ValueTo(this.gameObject, iTween.Hash("from", mainCamera.fieldOfView, "to", cSBFieldOfView[cameraPosLevel], "time", _animTime, "onupdate", "changeFieldOfViewValue"));
    }

    /// <summary>
    /// A left turn is +90 degrees around Y. While flag 81 is 2 the turns add up in angleForGuide3:
    /// two left turns give 180, and a left then a right give 0.
    /// </summary>
    public void rotateCameraPos(bool _isLeft)
    {
        gameMainManager.cameraMoving();
        isCameraRotate = true;

        float yr;
        if (_isLeft)
        {
            yr = 90f;
        }
        else
        {
            yr = -90f;
        }

        if (FlagManager.Instance.gimmickFlagNo[81] == 2)
        {
            angleForGuide3 += yr;
        }

        // Parenting makes the turn of roomCenter carry the camera around the center, not around
        // itself.
        this.transform.parent = roomCenter.transform;
        iTween.RotateAdd(roomCenter, iTween.Hash("y", yr, "time", cameraRotateTime, "easeType", iTween.EaseType.easeOutSine, "oncomplete", "cameraMoveFinished", "oncompletetarget", this.gameObject));
    }

    /// <summary>
    /// An extra additive turn with no completion callback, so it does not touch the move flags or
    /// save anything.
    /// </summary>
    public void rotateCameraAnim(float _rotTime, float _rotX, float _rotY, float _rotZ)
    {
        iTween.RotateAdd(this.gameObject, iTween.Hash("x", _rotX, "y", _rotY, "z", _rotZ, "time", _rotTime, "easeType", iTween.EaseType.easeOutSine));
    }

    public int checkCameraPosLevel()
    {
        return cameraPosLevel;
    }

    /// <summary>
    /// _cameraPosLevel must be 0 to 3, the length of the slot arrays.
    /// </summary>
    public void setCameraInfo(Vector3 _cPos, Vector3 _cAngles, float _cFOV, int _cameraPosLevel)
    {
        cSBPos[_cameraPosLevel] = _cPos;
        cSBAngles[_cameraPosLevel] = _cAngles;
        cSBFieldOfView[_cameraPosLevel] = _cFOV;
    }

    void changeFieldOfViewValue(float _val)
    {
        mainCamera.fieldOfView = _val;
    }

    void cameraMoveFinished()
    {
        if (isCameraRotate)
        {
            isCameraRotate = false;
            // After unparenting, the world pose left by the turn becomes the stored slot for the
            // current level, so later saves and moves keep the new direction.
            this.transform.parent = null;
            setCameraInfo(this.transform.position, this.transform.eulerAngles, mainCamera.fieldOfView, cameraPosLevel);
        }

        if (!isSpotMove)
        {
            FlagManager.Instance.saveCameraPosFlag(cSBPos, cSBAngles, cSBFieldOfView, cameraPosLevel);
        }

        gameMainManager.cameraStopped();
        gameMainManager.sideMoveFinished();

        // Guide steps: 1 becomes 2 after any finished move, 2 becomes 3 once the summed turn is
        // ±180, and 3 becomes 4 after a move that ends above level 0. The exact float compare
        // holds because the steps are whole ±90 values.
        if (FlagManager.Instance.gimmickFlagNo[81] == 1)
        {
            FlagManager.Instance.saveGimmickFlag(81, 2);
            gameMainManager.showPlayGuide(2);
        }
        else if (FlagManager.Instance.gimmickFlagNo[81] == 2)
        {
            if (angleForGuide3 == 180 || angleForGuide3 == -180)
            {
                FlagManager.Instance.saveGimmickFlag(81, 3);
                gameMainManager.showPlayGuide(3);
            }
        }
        else if (FlagManager.Instance.gimmickFlagNo[81] == 3 && cameraPosLevel > 0)
        {
            FlagManager.Instance.saveGimmickFlag(81, 4);
            gameMainManager.showPlayGuide(4);
        }
    }

    public void initialSetUp()
	{
        FlagManager.Instance.loadCameraPosFlag();

        // After the load request, a zero first position is treated as no saved data.
        if (cSBPos[0] == Vector3.zero)
        {
		    this.transform.position = cDefPos;
		    this.transform.eulerAngles = cDefAngles;
		    mainCamera.fieldOfView = cDefFieldOfView;

            cameraPosLevel = 0;

            // The camera is placed at the cDef pose, which goes into slot 1. The level is then set
            // to 1, which overrides the 0 set just above, so the level matches the pose shown.
            setCameraInfo(cDefPos, cDefAngles, cDefFieldOfView, 1);
            setCameraInfo(cSBDefPos, cSBDefAngles, cSBDefFieldOfView, 0);

            setCurrentCameraPosLevel(1);
        }
        else
        {
            this.transform.position = cSBPos[cameraPosLevel];
            this.transform.eulerAngles = cSBAngles[cameraPosLevel];
            mainCamera.fieldOfView = cSBFieldOfView[cameraPosLevel];
        }

        isCameraRotate = false;
	}

    /// <summary>
    /// Sets the level only: it posts no notification and starts no tween.
    /// </summary>
    public void setCurrentCameraPosLevel(int _cameraPosLevel)
    {
        cameraPosLevel = _cameraPosLevel;
    }

    /// <summary>
    /// Observers such as the wall room controllers re-check their colliders on this notification.
    /// </summary>
    void sendNotification()
    {
		NotificationCenter.DefaultCenter.PostNotification (this, "cameraPosLevelChanged");
    }
}
