/*
 * Bookshelf puzzle. Clicking the shelf from camera level 0 zooms to level 1, with a pose that
 * depends on whether the puzzle is solved (flag 24). Each BookBlockController reports its slot
 * through setBlockPos. When all four slots match the answer array, flag 24 is saved, the shelf
 * slides 1 unit in +x, the wall-room collider is enabled, and the camera moves to a third pose. On
 * load, a solved shelf is placed at its moved position; otherwise, the block slots are read from
 * flags 25 to 28.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class BookShelfManager : MonoBehaviour, IPointerDownHandler, IPointerClickHandler
{
    public GameMainManager gameMainManager;
    public MainCameraManager mainCameraManager;

    public GameObject bookShelfLeft;
    public WallRoomAreaController  wallRoomAreaController;

    /// <summary>
    /// Level-1 pose before the solve.
    /// </summary>
    static Vector3 cPos = new Vector3(-2.68f, 1.82f, 2.38f);
    static Vector3 cAngles = new Vector3(0, 0, 0);
    static float cFieldOfView = 93f;

    /// <summary>
    /// Level-1 pose after the solve. Its x sits about 1 unit to the right, matching the shelf's
    /// move.
    /// </summary>
    static Vector3 cPos2 = new Vector3(-1.67f, 1.82f, 2.73f);
    static Vector3 cAngles2 = new Vector3(0, 0, 0);
    static float cFieldOfView2 = 93f;

    /// <summary>
    /// Pose the camera moves to once the shelf has slid aside.
    /// </summary>
    static Vector3 cPos3 = new Vector3(-3.5f, 1.82f, 3.29f);
    static Vector3 cAngles3 = new Vector3(0, 0, 0);
    static float cFieldOfView3 = 93f;

    /// <summary>
    /// Level-0 pose stored as the view before zooming in.
    /// </summary>
    static Vector3 cSBPos = new Vector3(0f, 1.54f, -2.1f);
    static Vector3 cSBAngles = new Vector3(0, 0, 0);
    static float cSBFieldOfView = 93f;

    bool isSwipable = false;

    /// <summary>
    /// The -1 entries match no answer value, so the puzzle cannot count as solved until each block
    /// has reported.
    /// </summary>
    int[] blockPos = { -1,-1,-1,-1};
    /// <summary>
    /// Required slot per block. Block 3 must be in slot 1, block 2 in slot 2, and so on.
    /// </summary>
    int[] ansBlockPos = { 0, 1, 2, 1};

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
        if (gameMainManager.checkGameStatus())
        {
            //移動先のカメラの位置を保存。
            mainCameraManager.setCameraInfo(cSBPos, cSBAngles, cSBFieldOfView, 0);

            if (FlagManager.Instance.gimmickFlagNo[24] > 0)
            {
                mainCameraManager.setCameraInfo(cPos2, cAngles2, cFieldOfView2, 1);
            }
            else
            {
                mainCameraManager.setCameraInfo(cPos, cAngles, cFieldOfView, 1);
            }

            mainCameraManager.moveCameraPos(false, 1);
        }
    }

    void cameraPosLevelChanged()
    {
        changeMyCollider();
    }

    void initialSetUp()
    {
        changeMyCollider();

        if (FlagManager.Instance.gimmickFlagNo[24] > 0)
        {
            this.transform.localPosition = new Vector3(-1.663164f, this.transform.position.y, this.transform.position.z);
        }
        else
        {
            // Loads the saved slots so a solve check after a load compares real positions rather
            // than -1.
            for (int i = 0; i < blockPos.Length; i++)
            {
                blockPos[i] = FlagManager.Instance.gimmickFlagNo[25+i];
            }
        }
    }

    void changeMyCollider()
    {
        if (mainCameraManager.checkCameraPosLevel() == 0)
        {
            this.GetComponent<Collider>().enabled = true;
        }
        else
        {
            this.GetComponent<Collider>().enabled = false;
        }
    }

    public void setBlockPos(int _blockID, int _pos)
    {
        // After the solve, further reports are ignored, so the clear sequence runs only once.
        if (FlagManager.Instance.gimmickFlagNo[24] == 0)
        {
            int count = 0;

            blockPos[_blockID] = _pos;

            // Counts exact matches. For example, slots {0,1,2,0} give 3 of 4 and nothing happens,
            // while {0,1,2,1} give 4 and the puzzle clears.
            for(int i = 0; i < ansBlockPos.Length; i++)
            {
                if(blockPos[i] == ansBlockPos[i])
                {
                    count++;
                }
            }

            if(count == ansBlockPos.Length)
            {
                FlagManager.Instance.saveGimmickFlag(24, 1);
                bookShelfGimmickClear();
                // Turns off input on the shelf object assigned as bookShelfLeft once the puzzle is
                // solved.
                bookShelfLeft.GetComponent<Collider>().enabled = false;
            }
        }
    }

    public void bookShelfGimmickClear()
    {

        // Input is blocked from here until bookShelfMoveFinished turns animation mode off.
        gameMainManager.objAnimationOn();

        SoundController.Instance.PlaySE("decision8");
        iTween.MoveBy(this.gameObject, iTween.Hash("x", 1f, "time", 0.5f, "easeType", iTween.EaseType.easeOutQuad,
                                                "oncomplete", "bookShelfMoveFinished", "oncompletetarget", this.gameObject));
    }

    /// <summary>
    /// iTween oncomplete target of the 1-unit slide. It stores the new level-1 pose and animates to
    /// it over 0.5 seconds before releasing input.
    /// </summary>
    public void bookShelfMoveFinished()
    {
        wallRoomAreaController.enableWallRoomAreaCollider();

        mainCameraManager.setCameraInfo(cPos3, cAngles3, cFieldOfView3, 1);
        mainCameraManager.moveCameraPosAnim(0.5f, false);

        gameMainManager.objAnimationOff();
    }
}
