/*
 * Coordinates one play scene. On Awake it restores saved flags, applies first-boot flags and
 * initializes every linked manager; on Start it posts an "initialSetUp" notification to observers.
 * Each frame it turns drags into camera moves: a horizontal drag at camera level 0 rotates the
 * view, and a downward drag above level 0 returns to level 0. Other components switch a set of
 * mode flags through small public methods, and checkGameStatus combines those flags to decide when
 * input may act. While the item dialog mode is on, drags rotate the displayed item instead.
 */
using UnityEngine;
using System.Collections;

public class GameMainManager : MonoBehaviour {

    public MainCameraManager mCameraManager;
    public ItemBoxesManager itemBoxesManager;
    public RoomItemManager roomItemManager;
    public RoomObjManager roomObjManager;
    public PlayGuideManager playGuideManager;
    public MainUiManager mainUiManager;
    public GameClearCanvasManager gameClearCanvasManager;
    public ItemDialogManager itemDialogManager;

    public GameObject itemDialog;
    

    /// <summary>
    /// While true, isDlgMode, isCameraMoving, isObjAnimating and isItemDlgMode each block input
    /// through checkGameStatus.
    /// </summary>
    [SerializeField]
    private bool isDlgMode, isCameraMoving, isObjAnimating, isItemDlgMode;
    private bool isDlgObjFixedMode;
    [SerializeField]
    private Vector3 tapStartPoint;
    /// <summary>
    /// Minimum drag distance, in screen pixels from tapStartPoint, before a movement counts as a
    /// swipe.
    /// </summary>
    private static float swipeDistance = 50.0f;
    [SerializeField]
    private bool selectedObjIsSwipable;
    /// <summary>
    /// Set when a side rotation starts and cleared only by sideMoveFinished, so a held drag
    /// triggers at most one rotation until that call.
    /// </summary>
    private bool isSideMoving;
    private int isFirstBoot;
    private void Awake()
    {
        this.initialSetUp();
    }

    // Use this for initialization
    void Start () 
    {
        // Posted from Start so that scene objects that register as observers in their Awake have
        // done so by this point.
        this.sendNotification();
    }

    
    /// <summary>
    /// Plays two sound effects: the first 0.5 s after start and the second 0.6 s after that.
    /// </summary>
    private IEnumerator seLockedPlay()
    {
        yield return new WaitForSeconds(0.5f);
        SoundController.Instance.PlaySE("door-close2");
        yield return new WaitForSeconds(0.6f);
        SoundController.Instance.PlaySE("key-in1");
    }
    
    // Update is called once per frame
    void Update ()
    {
        // The press position is the reference point for every drag test below until the next
        // press.
        if(Input.GetMouseButtonDown(0))
        {
            this.tapStartPoint = Input.mousePosition;   
        }
        if(Input.GetMouseButton(0))
        {
            if(this.checkGameStatus())
            {
                // Tested every frame while the button is held, always against the original press
                // point. For example, pressing at x=300 and dragging to x=240 gives 60 > 50, which
                // triggers a left rotation.
                if(Mathf.Abs(this.tapStartPoint.x - Input.mousePosition.x) > swipeDistance && 
                    this.mCameraManager.checkCameraPosLevel() == 0 && !this.selectedObjIsSwipable && !this.isSideMoving)
                {
                    Debug.Log("swipe");
                    this.isSideMoving = true;
                    bool tempIsLeft = false;
                    if(this.tapStartPoint.x > Input.mousePosition.x)
                    {
                        tempIsLeft = true;
                    }
                    else
                    {
                        tempIsLeft = false;
                    }
                    this.mCameraManager.rotateCameraPos(tempIsLeft);
                }
                else if(this.mCameraManager.checkCameraPosLevel() > 0)
                {
                    // Screen y grows upward, so a start y above the current y means the finger
                    // moved down.
                    if(this.tapStartPoint.y > Input.mousePosition.y && !this.selectedObjIsSwipable)
                    {
                        if(Mathf.Abs(this.tapStartPoint.y - Input.mousePosition.y) > swipeDistance)
                        {
                            Debug.Log("swipe back");
                            // Marking the camera as moving first makes checkGameStatus false on
                            // the next frame, so a drag that is still held does not call
                            // moveCameraPos again.
                            this.cameraMoving();
                            this.mCameraManager.moveCameraPos( true, 0);
                        }
                        else
                        {
                            Debug.Log("not swipe back");
                        }
                    }
                }

            }
            if(this.isItemDlgMode == true && !this.selectedObjIsSwipable && !this.isDlgObjFixedMode)
            {
                // Rotation per frame is proportional to the total drag since the press, not to
                // this frame's movement. A 100-pixel drag to the right turns the item by -1 degree
                // about world y on every frame it stays held.
                this.roomItemManager.itemObjOnDlg.transform.Rotate(new Vector3((this.tapStartPoint.y - Input.mousePosition.y) * -0.01f, (this.tapStartPoint.x - Input.mousePosition.x) * 0.01f , 0), Space.World);
            }
        }
        if(Input.GetMouseButtonUp(0))
        {
            // Cleared on release, so the next press starts as non-swipable unless an object
            // reports otherwise on pointer down.
            if(this.selectedObjIsSwipable)
            {
                this.selectedObjIsSwipable = false;
            }
        }

    }

    public void sideMoveFinished()
    {
        this.isSideMoving = false;
    }

    /// <summary>
    /// Objects call this on pointer down. A swipable object suppresses camera swipes and item
    /// rotation for the rest of that press.
    /// </summary>
    public void checkSelectedObj( bool _isSwipable )
    {
        this.selectedObjIsSwipable = _isSwipable;
    }

    public void cameraMoving()
    {
        this.isCameraMoving = true;
    }
    public void cameraStopped()
    {
        this.isCameraMoving = false;
    }

    public void dlgModeOn()
    {
        this.isDlgMode = true;
    }
    public void dlgModeOff()
    {
        this.isDlgMode = false;
    }

    public void objAnimationOn()
    {
        this.isObjAnimating = true;
    }
    public void objAnimationOff()
    {
        this.isObjAnimating = false;
    }
    public bool checkObjAnimationMode()
    {
        return this.isObjAnimating;
    }

    public void itemDlgModeOn()
    {
        this.isItemDlgMode = true;
    }
    public void itemDlgModeOff()
    {
        this.isItemDlgMode = false;
    }
    public bool checkItemDlgMode()
    {
        return this.isItemDlgMode;
    }
    public void dlgObjFixedOn()
    {
        this.isDlgObjFixedMode = true;
    }
    public void dlgObjFixedOff()
    {
        this.isDlgObjFixedMode = false;
    }
    public bool checkDlgObjFixedMode()
    {
        return this.isDlgObjFixedMode;
    }

    /// <summary>
    /// Input is accepted only when no camera move, dialog, object animation or item-dialog mode is
    /// active and itemDialog is inactive in the hierarchy. isDlgObjFixedMode is not part of this
    /// test.
    /// </summary>
    public bool checkGameStatus()
    {
        
        if (this.isCameraMoving == false && this.isDlgMode == false && 
            this.isObjAnimating == false && this.itemDialog.activeInHierarchy == false && 
            this.isItemDlgMode == false)
        {
            return true;
        }
        else
        {
            return false;
        }
        
    }

    private void initialSetUp()
    {
        // Returns 0 when the key has never been written, which marks the first launch.
        this.isFirstBoot = PlayerPrefs.GetInt("IS_FIRST_BOOT", 0);

        this.tapStartPoint = Vector3.zero;
        this.isDlgMode = false;
        this.isCameraMoving = false;
        this.isObjAnimating = false;
        this.isItemDlgMode = false;
        this.selectedObjIsSwipable = false;
        // Flags are loaded before the managers below are set up, so their setup sees the restored
        // values.
        FlagManager.Instance.loadGimmickFlag();
        FlagManager.Instance.loadHintFlag();

        if(this.isFirstBoot == 0)
        {
            PlayerPrefs.SetInt("IS_FIRST_BOOT", 1);
            PlayerPrefs.Save();
            // Each call writes and saves the whole gimmick string again.
            FlagManager.Instance.saveGimmickFlag(35, 1);
            FlagManager.Instance.saveGimmickFlag(39, 1);
            FlagManager.Instance.saveGimmickFlag(42, 1);
            FlagManager.Instance.saveGimmickFlag(43, 1);
            FlagManager.Instance.saveGimmickFlag(44, 1);
            FlagManager.Instance.saveGimmickFlag(45, 1);
            StartCoroutine("seLockedPlay");
        }

        // Applied on every launch: whenever flag 61 is set, flag 62 is saved as 1.
        if(FlagManager.Instance.gimmickFlagNo[61] > 0)
        {
            FlagManager.Instance.saveGimmickFlag(62, 1);
        }

        this.mCameraManager.initialSetUp();
        this.itemBoxesManager.InitialSetUp();
        this.roomItemManager.InitialSetUp();
        this.roomObjManager.InitialSetUp();
        this.gameClearCanvasManager.closeGameClearCanvas();
        playGuideManager.initialSetUp();
        this.itemDialogManager.initialSetUp();
    }

    public void showPlayGuide1()
    {
        playGuideManager.playGuide(1);
    }

    public void showPlayGuide(int _guideNo)
    {
        playGuideManager.playGuide(_guideNo);
    }

    public void gameClearSetUp()
    {
        mainUiManager.closeMainUI();
    }
    public void setGameClearBtn()
    {
        gameClearCanvasManager.openGameClearCanvas();
    }

    private void sendNotification()
    {
        NotificationCenter.DefaultCenter.PostNotification(this, "initialSetUp");
    }
}
