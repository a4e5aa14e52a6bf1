/*
 * Handles the shaft slot on the right arm. At camera level 1 a click zooms to a narrow level-2
 * view at field of view 15. At level 2, if flag 37 is 0 and item 10 is used, the shaft is set.
 * That saves flag 37, has MHrightArmManager save flag 39, shows the shaft, lowers the arm and
 * plays MHManager's gear animation. It then stores fresh level-0 and level-1 poses and moves back
 * to level 1. The collider takes clicks at levels 1 and 2 only while flag 37 is 0.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class MHrightShaftController : MonoBehaviour, IPointerDownHandler, IPointerClickHandler
{
    public GameMainManager gameMainManager;
    public MainCameraManager mainCameraManager;
    public ItemManager itemManager;

    /// <summary>
    /// Level-2 close-up pose: a narrow 15-degree field of view aimed at the shaft.
    /// </summary>
    private static Vector3 cPos = new Vector3(-0.998f, 2.079f, -1.034f);
    private static Vector3 cAngles = new Vector3(10, 215, 0);
    private static float cFieldOfView = 15f;

    /// <summary>
    /// Level-1 pose. It is stored before zooming in and again after the shaft is set.
    /// </summary>
    private static Vector3 cSBPos = new Vector3(-2.26f, 1.33f, -0.84f);
    private static Vector3 cSBAngles = new Vector3(0, 180, 0);
    private static float cSBFieldOfView = 60f;

    /// <summary>
    /// Level-0 pose stored after the shaft is set. It replaces whatever level-0 pose was recorded
    /// before.
    /// </summary>
    private static Vector3 cSBPos2 = new Vector3(0, 1.54f, 4.6f);
    private static Vector3 cSBAngles2 = new Vector3(0, 180, 0);
    private static float cSBFieldOfView2 = 93f;

    bool isSwipable = false;

    public GameObject mhRightShaft;
    public MHrightArmManager mhRightArmManager;
    public MHManager mhManager;

    void Awake()
    {
        //通知センターに登録(第一引数:オブザーバ(通常this)、第二引数:通知名)
        NotificationCenter.DefaultCenter.AddObserver(this, "initialSetUp");
        NotificationCenter.DefaultCenter.AddObserver(this, "cameraPosLevelChanged");
    }

    public void OnPointerDown(PointerEventData _eventData)
    {
        gameMainManager.checkSelectedObj(isSwipable);
    }

    public void OnPointerClick(PointerEventData _eventData)
    {
        if (gameMainManager.checkGameStatus())
        {
            if (mainCameraManager.checkCameraPosLevel() == 1)
            {
                //移動先のカメラの位置を保存。
                mainCameraManager.setCameraInfo(cSBPos, cSBAngles, cSBFieldOfView, 1);

                // Stores the level-1 pose first, then the level-2 target, and only then moves to
                // level 2.
                mainCameraManager.setCameraInfo(cPos, cAngles, cFieldOfView, 2);
                mainCameraManager.moveCameraPos(false, 2);
            }
            else if (mainCameraManager.checkCameraPosLevel() == 2 && FlagManager.Instance.gimmickFlagNo[37] == 0
                && itemManager.itemUse(10))
            {
                FlagManager.Instance.saveGimmickFlag(37, 1);

                mhRightArmManager.mhRightArmShaftSet();
                SoundController.Instance.PlaySE("go-piece1");

                // Makes the shaft visible. initialSetUp hides it while flag 37 is 0.
                mhRightShaft.SetActive(true);
                // Lowers the arm only if mhRightArmManager thinks it is up. Otherwise this call
                // does nothing.
                mhRightArmManager.mhRightArmDown();

                mhManager.shaftSetGearAnim();


                mainCameraManager.setCameraInfo(cSBPos2, cSBAngles2, cSBFieldOfView2, 0);
                mainCameraManager.setCameraInfo(cSBPos, cSBAngles, cSBFieldOfView, 1);

                // The true argument here differs from the false used when zooming in. It returns
                // to the level-1 pose just stored.
                mainCameraManager.moveCameraPos(true, 1);
            }
        }
    }

    void cameraPosLevelChanged()
    {
        changeMyCollider();
    }

    void initialSetUp()
    {
        changeMyCollider();

        if(FlagManager.Instance.gimmickFlagNo[37] == 0){
            mhRightShaft.SetActive(false);
        }
    }

    void changeMyCollider()
    {
        if (mainCameraManager.checkCameraPosLevel() == 1 || mainCameraManager.checkCameraPosLevel() == 2 )
        {
            // At levels 1 and 2 the collider is only ever switched on. Once flag 37 is set, it
            // stays as the last level change left it.
            if (FlagManager.Instance.gimmickFlagNo[37] == 0)
            {
                this.GetComponent<Collider>().enabled = true;
            }
        }
        else
        {
            this.GetComponent<Collider>().enabled = false;
        }
    }
}
