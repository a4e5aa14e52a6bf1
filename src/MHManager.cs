/*
 * Drives the hand mechanism in two roles. Clicking the hand itself at camera level 0 stores two
 * camera poses and moves to the character view for its side. mhBtnPushed, called by the hand
 * buttons, checks gimmick flags, saves the new arm state, and then either starts a timed coroutine
 * or plays a short gear turn. The coroutines wrap their work in objAnimationOn and objAnimationOff
 * and chain camera moves, arm animation, gear rotation and the shelf shutter with fixed waits.
 * They read mhMainGear, which is looked up by name just before each animation.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.EventSystems;

//version with iTween-animation with Character
public class MHManager : MonoBehaviour, IPointerDownHandler, IPointerClickHandler
{
    public GameMainManager gameMainManager;
    public MainCameraManager mainCameraManager;

    //end camera pos for POV of Character
    private static Vector3 cPos = new Vector3(2.26f, 1.33f, -0.84f);
    private static Vector3 cAngles = new Vector3(0, 180, 0);
    private static float cFieldOfView = 60;

    //end camera pos for POV of Character
    private static Vector3 cPos2 = new Vector3(-2.26f, 1.33f, -0.84f);
    private static Vector3 cAngles2 = new Vector3(0, 180, 0);
    private static float cFieldOfView2 = 60;

    //end camera pos for Shelf Background
    private static Vector3 cSBPos = new Vector3(0, 1.54f, 4.6f);
    private static Vector3 cSBAngles = new Vector3(0, 180, 0);
    private static float cSBFieldOfView = 93;

    private bool isSwipable = false;
    /// <summary>
    /// Chooses which character pose, cPos or cPos2, a click registers under index 1.
    /// </summary>
    public bool isLeft = false;

    public GameObject mhArm;

    /// <summary>
    /// State shared between mhBtnPushed, shaftSetGearAnim and the coroutines. A coroutine rotates
    /// whichever gear the most recent GameObject.Find returned.
    /// </summary>
    private GameObject mhMainGear;
    public GameObject mhGear1;
    public GameObject mhGear2;

    public ShelfShutterController shelfShutterController;





    // Use this for initialization
    void Awake()
    {
        NotificationCenter.DefaultCenter.AddObserver(this, "initialSetUp");
        NotificationCenter.DefaultCenter.AddObserver(this, "cameraPosLevelChanged");
    }

    //down-1st method
    public void OnPointerDown(PointerEventData _eventData)
    {
        gameMainManager.checkSelectedObj(isSwipable);
    }

    //down-2nd method
    public void OnPointerClick(PointerEventData _eventData)
    {
        if (gameMainManager.checkGameStatus())
        {
            // Registers the shelf-background pose with last argument 0 and the side's character
            // pose with last argument 1. moveCameraPos(false, 1) then moves the camera using entry
            // 1.
            mainCameraManager.setCameraInfo(cSBPos, cSBAngles, cSBFieldOfView, 0);
            if (isLeft)
            {
                mainCameraManager.setCameraInfo(cPos, cAngles, cFieldOfView, 1);
            }
            else
            {
                mainCameraManager.setCameraInfo(cPos2, cAngles2, cFieldOfView2, 1);
            }
            mainCameraManager.moveCameraPos(false,1);
        }
    }


    #region Notification Methods
    void cameraPosLevelChanged()
    {
        changeMyCollider();
    }

    void initialSetUp()
    {
        changeMyCollider();
    }

    //make this object collider disabled at looking "2D field" pos
    private void changeMyCollider()
    {
        // The hand takes clicks only at level 0. MHBtnController and MHgearSetController enable
        // themselves only at level 1.
        if (mainCameraManager.checkCameraPosLevel() == 0)
        {
            GetComponent<Collider>().enabled = true;
        }
        else
        {
            GetComponent<Collider>().enabled = false;
        }
    }
    #endregion


    /// <summary>
    /// Nothing moves unless the gear flag for the side (35 left, 36 right) is above 0. The arm flag
    /// (38 left, 39 right, 0 meaning up) is saved before any animation starts, so a repeated press
    /// in the same direction does nothing. For example, pressing up twice starts mhLeftArmUp once,
    /// because the second press finds flag 38 already at 0.
    /// </summary>
    public void mhBtnPushed(bool _isLeft, bool _isUp)
    {
        if (_isLeft)
        {
            if (FlagManager.Instance.gimmickFlagNo[35] > 0)
            {
                // The sound plays whenever the gear is set, even when the arm is already in the
                // requested position and nothing else moves.
                SoundController.Instance.PlaySE("stove-burner-stop1");

                // Must be set before the coroutine starts, because mhLeftArmUp and mhLeftArmDown
                // rotate mhMainGear.
                mhMainGear = GameObject.Find("mhLeftGear");

                if (_isUp)
                {
                    if (FlagManager.Instance.gimmickFlagNo[38] > 0)
                    {
                        FlagManager.Instance.saveGimmickFlag(38, 0);
                        // The coroutine is started by name, so this string must match the method
                        // name exactly.
                        StartCoroutine("mhLeftArmUp");
                    }
                }
                else
                {
                    if (FlagManager.Instance.gimmickFlagNo[38] == 0)
                    {
                        FlagManager.Instance.saveGimmickFlag(38, 1);
                        StartCoroutine("mhLeftArmDown");
                    }
                }

            }
        }
        else if (!_isLeft)
        {
            if (FlagManager.Instance.gimmickFlagNo[36] > 0)
            {
                SoundController.Instance.PlaySE("stove-burner-stop1");

                mhMainGear = GameObject.Find("mhRightGear");

                // With flag 37 above 0, the right side gets the full camera and shutter sequence.
                // Otherwise only the arm and a short gear turn play, with no camera move and no
                // shutter.
                if (FlagManager.Instance.gimmickFlagNo[37] > 0)
                {
                    if (_isUp)
                    {
                        if (FlagManager.Instance.gimmickFlagNo[39] > 0)
                        {
                            FlagManager.Instance.saveGimmickFlag(39, 0);
                            StartCoroutine("mhRightArmUp");
                        }
                    }
                    else
                    {
                        if (FlagManager.Instance.gimmickFlagNo[39] == 0)
                        {
                            FlagManager.Instance.saveGimmickFlag(39, 1);
                            StartCoroutine("mhRightArmDown");
                        }
                    }
                }
                else
                {
                    //second-gear-set is not complete

                    if (_isUp)
                    {
                        if (FlagManager.Instance.gimmickFlagNo[39] > 0)
                        {
                            FlagManager.Instance.saveGimmickFlag(39, 0);
                            mhArm.GetComponent<MHrightArmManager>().mhRightArmUp();
                            // Turn amounts are 120, 360 and -120 degrees over 0.5 s: gear2 makes a
                            // full turn while the others make a third of a turn, and the main gear
                            // turns the opposite way. The down branch uses the same amounts with
                            // the signs flipped.
                            iTween.RotateAdd(mhGear1, iTween.Hash("z", 120f, "time", 0.5f, "easeType", iTween.EaseType.easeOutSine));
                            iTween.RotateAdd(mhGear2, iTween.Hash("z", 360f, "time", 0.5f, "easeType", iTween.EaseType.easeOutSine));
                            iTween.RotateAdd(mhMainGear, iTween.Hash("z", -120f, "time", 0.5f, "easeType", iTween.EaseType.easeOutSine));
                        }
                    }
                    else
                    {
                        if (FlagManager.Instance.gimmickFlagNo[39] == 0)
                        {
                            FlagManager.Instance.saveGimmickFlag(39, 1);
                            mhArm.GetComponent<MHrightArmManager>().mhRightArmDown();
                            iTween.RotateAdd(mhGear1, iTween.Hash("z", -120f, "time", 0.5f, "easeType", iTween.EaseType.easeOutSine));
                            iTween.RotateAdd(mhGear2, iTween.Hash("z", -360f, "time", 0.5f, "easeType", iTween.EaseType.easeOutSine));
                            iTween.RotateAdd(mhMainGear, iTween.Hash("z", 120f, "time", 0.5f, "easeType", iTween.EaseType.easeOutSine));
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Timeline: the camera starts a 1.0 s move toward the left arm. After 0.3 s the arm rises and
    /// the gears spin for 1.0 s. After another 0.9 s the shutter opens and the camera moves into
    /// the shelf. After 2.0 s more the camera returns to cPos, for about 3.2 s of waits between
    /// objAnimationOn and objAnimationOff.
    /// </summary>
    private IEnumerator mhLeftArmUp()
    {
        gameMainManager.objAnimationOn();

        //show mhLeft in advance
        mainCameraManager.setCameraInfo(
            new Vector3(2.26f, 1.33f, 0.37f),
            new Vector3(-20, 180, 0), 80, 1);
        mainCameraManager.moveCameraPosAnim(1.0f, true);
        yield return new WaitForSeconds(0.3f);

        //anim mhLeft up-down
        mhArm.GetComponent<MHleftArmManager>().mhLeftArmUp();
        // In the same 1.0 s, gear1 makes three turns, gear2 two turns and the main gear one
        // reverse turn, so all three finish together.
        iTween.RotateAdd(mhGear1, iTween.Hash("z", 1080f, "time", 1.0f, "easeType", iTween.EaseType.easeOutSine));
        iTween.RotateAdd(mhGear2, iTween.Hash("z", 720f, "time", 1.0f, "easeType", iTween.EaseType.easeOutSine));
        iTween.RotateAdd(mhMainGear, iTween.Hash("z", -360f, "time", 1.0f, "easeType", iTween.EaseType.easeOutSine));
        // This 0.9 s wait is slightly shorter than the 1.0 s gear tween, so the shutter starts
        // just before the gears stop.
        yield return new WaitForSeconds(0.9f);

        //anim shelfShutter
        shelfShutterController.shelfShutterUp();

        //hand go inside shelf deep
        mainCameraManager.setCameraInfo(
            new Vector3(2.52f, 0.87f, 0.55f),
            new Vector3(-30, 160, 0), 80, 1);
        mainCameraManager.moveCameraPosAnim(1.0f, true);
        yield return new WaitForSeconds(2.0f);

        //restore alpha pos
        mainCameraManager.setCameraInfo(cPos, cAngles, cFieldOfView, 1);
        mainCameraManager.moveCameraPosAnim(1.0f, false);

        gameMainManager.objAnimationOff();
    }

    /// <summary>
    /// Mirrors mhLeftArmUp: the gears spin the opposite way and the shutter closes instead of
    /// opening. The waits are 0.5, 1.0 and 1.8 s, about 3.3 s in total.
    /// </summary>
    private IEnumerator mhLeftArmDown()
    {
        gameMainManager.objAnimationOn();

        //show mhLeft in advance
        mainCameraManager.setCameraInfo(
            new Vector3(2.26f, 1.33f, 0.37f),
            new Vector3(-20, 180, 0), 80, 1);
        mainCameraManager.moveCameraPosAnim(1.0f, true);
        yield return new WaitForSeconds(0.5f);

        //anim mhLeft up-down
        mhArm.GetComponent<MHleftArmManager>().mhLeftArmDown();
        iTween.RotateAdd(mhGear1, iTween.Hash("z", -1080f, "time", 1.0f, "easeType", iTween.EaseType.easeOutSine));
        iTween.RotateAdd(mhGear2, iTween.Hash("z", -720f, "time", 1.0f, "easeType", iTween.EaseType.easeOutSine));
        iTween.RotateAdd(mhMainGear, iTween.Hash("z", 360f, "time", 1.0f, "easeType", iTween.EaseType.easeOutSine));
        yield return new WaitForSeconds(1.0f);

        //anim shelfShutter
        shelfShutterController.shelfShutterDown();

        //hand go inside shelf deep
        mainCameraManager.setCameraInfo(
            new Vector3(2.52f, 0.87f, 0.55f),
            new Vector3(-30, 160, 0), 80, 1);
        mainCameraManager.moveCameraPosAnim(1.0f, true);
        yield return new WaitForSeconds(1.8f);

        //restore alpha pos
        mainCameraManager.setCameraInfo(cPos, cAngles, cFieldOfView, 1);
        mainCameraManager.moveCameraPosAnim(1.0f, false);

        gameMainManager.objAnimationOff();
    }


    /// <summary>
    /// Right-side version of mhLeftArmUp with the same timings. It uses x mirrored to -2.52, a
    /// different deep-shelf pose, and a final return to cPos2 instead of cPos.
    /// </summary>
    private IEnumerator mhRightArmUp()
    {
        gameMainManager.objAnimationOn();

        //show mhRight in advance
        mainCameraManager.setCameraInfo(
            new Vector3(-2.52f, 1.33f, 0.37f),
            new Vector3(-20, 180, 0), 80, 1);
        mainCameraManager.moveCameraPosAnim(1.0f, true);
        yield return new WaitForSeconds(0.3f);

        //anim mhRight up-down
        mhArm.GetComponent<MHrightArmManager>().mhRightArmUp();
        iTween.RotateAdd(mhGear1, iTween.Hash("z", 1080f, "time", 1.0f, "easeType", iTween.EaseType.easeOutSine));
        iTween.RotateAdd(mhGear2, iTween.Hash("z", 720f, "time", 1.0f, "easeType", iTween.EaseType.easeOutSine));
        iTween.RotateAdd(mhMainGear, iTween.Hash("z", -360f, "time", 1.0f, "easeType", iTween.EaseType.easeOutSine));
        yield return new WaitForSeconds(0.9f);

        //anim shelfShutter
        shelfShutterController.shelfShutterUp();

        //hand go inside shelf deep
        mainCameraManager.setCameraInfo(
            new Vector3(-2.52f, 0.87f, 0.139f),
            new Vector3(-30, 200, 0), 80, 1);
        mainCameraManager.moveCameraPosAnim(1.0f, true);
        yield return new WaitForSeconds(2.0f);

        //restore alpha pos
        mainCameraManager.setCameraInfo(cPos2, cAngles2, cFieldOfView2, 1);
        mainCameraManager.moveCameraPosAnim(1.0f, false);

        gameMainManager.objAnimationOff();
    }

    /// <summary>
    /// Right-side counterpart of mhLeftArmDown, with the same 0.5, 1.0 and 1.8 s waits and a final
    /// return to cPos2.
    /// </summary>
    private IEnumerator mhRightArmDown()
    {
        gameMainManager.objAnimationOn();

        //show mhRight in advance
        mainCameraManager.setCameraInfo(
            new Vector3(-2.52f, 1.33f, 0.37f),
            new Vector3(-20, 180, 0), 80, 1);
        mainCameraManager.moveCameraPosAnim(1.0f, true);
        yield return new WaitForSeconds(0.5f);

        //anim mhRight up-down
        mhArm.GetComponent<MHrightArmManager>().mhRightArmDown();
        iTween.RotateAdd(mhGear1, iTween.Hash("z", -1080f, "time", 1.0f, "easeType", iTween.EaseType.easeOutSine));
        iTween.RotateAdd(mhGear2, iTween.Hash("z", -720f, "time", 1.0f, "easeType", iTween.EaseType.easeOutSine));
        iTween.RotateAdd(mhMainGear, iTween.Hash("z", 360f, "time", 1.0f, "easeType", iTween.EaseType.easeOutSine));
        yield return new WaitForSeconds(1.0f);

        //anim shelfShutter
        shelfShutterController.shelfShutterDown();

        //hand go inside shelf deep
        mainCameraManager.setCameraInfo(
            new Vector3(-2.52f, 0.87f, 0.139f),
            new Vector3(-30, 200, 0), 80, 1);
        mainCameraManager.moveCameraPosAnim(1.0f, true);
        yield return new WaitForSeconds(1.8f);

        //restore alpha pos
        mainCameraManager.setCameraInfo(cPos2, cAngles2, cFieldOfView2, 1);
        mainCameraManager.moveCameraPosAnim(1.0f, false);

        gameMainManager.objAnimationOff();
    }

    /// <summary>
    /// Plays the same short right-side turn as the lower branch of mhBtnPushed (-120, -360 and +120
    /// degrees over 0.5 s) without touching the arm or any flag. It looks up mhRightGear itself, so
    /// it does not depend on an earlier button press.
    /// </summary>
    public void shaftSetGearAnim()
    {
        mhMainGear = GameObject.Find("mhRightGear");
        iTween.RotateAdd(mhGear1, iTween.Hash("z", -120f, "time", 0.5f, "easeType", iTween.EaseType.easeOutSine));
        iTween.RotateAdd(mhGear2, iTween.Hash("z", -360f, "time", 0.5f, "easeType", iTween.EaseType.easeOutSine));
        iTween.RotateAdd(mhMainGear, iTween.Hash("z", 120f, "time", 0.5f, "easeType", iTween.EaseType.easeOutSine));
    }
}
