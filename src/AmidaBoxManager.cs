/*
 * Controls the box body and its Animator. Clicking the box from camera level 1 zooms to level 2.
 * The close-up pose depends on flag 2, and before that flag is set, play guide 7 may be shown.
 * Other scripts call it to drive animator bools for the cap opening and the ball going in. It also
 * runs a camera pan toward the signal object, which ends the object-animation mode started by
 * AmidaBoxHoleManager.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;

public class AmidaBoxManager : MonoBehaviour, IPointerDownHandler, IPointerClickHandler
{
    public GameMainManager gameMainManager;
    public ItemManager itemManager;
    public MainCameraManager mainCameraManager;
    public AmidaBoxHoleManager amidaBoxHoleManager;
    public SignalObjManager signalObjManager;

    /// <summary>
    /// Close-up pose used before the ball is in (flag 2 is 0).
    /// </summary>
    static Vector3 cPos = new Vector3(0.84f, 1.85f, 4.79f);
    static Vector3 cAngles = new Vector3(50, 20, 0);
    static float cFieldOfView = 60f;

    /// <summary>
    /// Close-up pose used once flag 2 is 1. It is the same pose AmidaBoxHoleManager moves to after
    /// the drop.
    /// </summary>
    static Vector3 cPos2 = new Vector3(0.87f, 1.20f, 4.24f);
    static Vector3 cAngles2 = new Vector3(0, 0, 0);
    static float cFieldOfView2 = 60f;

    /// <summary>
    /// Level-1 pose stored before the zoom, giving the view recorded for level 1.
    /// </summary>
    static Vector3 cSBPos = new Vector3(1.08f, 1.7f, 3.54f);
    static Vector3 cSBAngles = new Vector3(20, 0, 0);
    static float cSBFieldOfView = 60f;


    bool isSwipable = false;
    Animator amidaAnimator;

    void Awake()
    {
        amidaAnimator = this.GetComponent<Animator>();

        NotificationCenter.DefaultCenter.AddObserver(this, "initialSetUp");
        NotificationCenter.DefaultCenter.AddObserver(this, "cameraPosLevelChanged");
    }


    public void OnPointerDown(PointerEventData _eventData)
    {
        gameMainManager.checkSelectedObj(isSwipable);
    }

    public void OnPointerClick(PointerEventData _eventData)
    {
        if (gameMainManager.checkGameStatus() &&
            mainCameraManager.checkCameraPosLevel() == 1)
        {
            //移動先のカメラの位置を保存。
            mainCameraManager.setCameraInfo(cSBPos, cSBAngles, cSBFieldOfView, 1);

            // Only the exact value 1 picks the post-clear pose. Any other value, including 0,
            // takes the pre-clear pose and the guide check.
            if(FlagManager.Instance.gimmickFlagNo[2] == 1)
            {
                mainCameraManager.setCameraInfo(cPos2, cAngles2, cFieldOfView2, 2);
            }
            else
            {
                mainCameraManager.setCameraInfo(cPos, cAngles, cFieldOfView, 2);
                StartCoroutine("showPlayGuide7");
            }
            
            mainCameraManager.moveCameraPos(false, 2);
        }
    }

    IEnumerator showPlayGuide7()
    {
        // The delay lets the 0.4-second wait pass after the camera move starts before the guide
        // can appear.
        yield return new WaitForSeconds(0.4f);

        // The guide shows only when flag 81 is exactly 6. Raising it to 7 first means the guide
        // appears once and later visits skip it.
        if (FlagManager.Instance.gimmickFlagNo[81] == 6)
        {
            FlagManager.Instance.saveGimmickFlag(81, 7);
            gameMainManager.showPlayGuide(7);
        }
    }

    void cameraPosLevelChanged()
    {
        changeMyCollider();
    }

    void initialSetUp()
    {
        changeMyCollider();

        // Restores the cleared look on load without playing the drop sequence.
        if (FlagManager.Instance.gimmickFlagNo[2] > 0)
        {
            amidaAnimator.SetBool("amidaCleared", true);
        }
    }

    void changeMyCollider()
    {
        // The box takes clicks only from level 1. At level 2 the cap and hole colliders take over.
        if (mainCameraManager.checkCameraPosLevel() == 1)
        {
            this.GetComponent<BoxCollider>().enabled = true;
        }
        else
        {
            this.GetComponent<BoxCollider>().enabled = false;
        }
    }

    public void amidaCapOpenAnim()
    {
        // The hole collider is enabled before the animation starts, whether this is called from a
        // swipe or from the cap's initialSetUp.
        amidaBoxHoleManager.amidaBoxCapOpened();

        amidaAnimator.SetBool("amidaCapOpen", true);
        StartCoroutine("playACapOpenSE");
    }

    IEnumerator playACapOpenSE()
    {
        // The sound is delayed 0.4 seconds to follow the animation.
        yield return new WaitForSeconds(0.4f);
        SoundController.Instance.PlaySE("attache-case-open1");
    }

    public void amidaBallInAnim()
    {
        amidaAnimator.SetBool("amidaBallIn", true);
    }

    public void checkSignalObj()
    {
        StartCoroutine("lookAtSignalObj");
    }

    /// <summary>
    /// The camera turns by (-5, 85, 5) over 0.8 seconds, activates signal gimmick 0 at 0.5 seconds,
    /// and waits. At 2.0 seconds it turns back by the negated values over 1.2 seconds, ending at
    /// 3.2 seconds. Animation mode is released at 3.4 seconds, after both turns have finished.
    /// </summary>
    IEnumerator lookAtSignalObj()
    {
        mainCameraManager.rotateCameraAnim(0.8f, -5f, 85f, 5f);
        yield return new WaitForSeconds(0.5f);
        signalObjManager.activateSignalGimmick(0);
        yield return new WaitForSeconds(1.5f);
        mainCameraManager.rotateCameraAnim(1.2f, 5f, -85f, -5f);
        yield return new WaitForSeconds(1.4f);
        gameMainManager.objAnimationOff();

    }
}
