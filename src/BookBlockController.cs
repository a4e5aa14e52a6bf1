/*
 * One of the sliding blocks on the bookshelf puzzle. Each block sits in one of three slots, 0 to
 * 2, spaced 0.74 units apart in x. A horizontal swipe wider than 80 pixels moves it one slot. Its
 * slot is saved in gimmick flag 25 + myBlockID and reported to BookShelfManager, which checks the
 * whole answer. Blocks take swipes only at camera level 1 until flag 24 marks the puzzle solved.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class BookBlockController : MonoBehaviour, IPointerDownHandler, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public GameMainManager gameMainManager;
    public MainCameraManager mainCameraManager;

    float startPos;
    /// <summary>
    /// Set when a tween starts and cleared by the iTween oncomplete callback, so only one move or
    /// shake runs at a time.
    /// </summary>
    bool isBlockMoving;

    public BookShelfManager bookShelfManager;

    /// <summary>
    /// Index of this block. It selects flag 25 + myBlockID and the matching entry in
    /// BookShelfManager's arrays.
    /// </summary>
    public int myBlockID;

    /// <summary>
    /// Current slot, 0 to 2. It is loaded from the flag in initialSetUp and changed by one per
    /// swipe.
    /// </summary>
    int blockPos;

    bool isSwipable = true;

    void Awake()
    {
        //通知センターに登録(第一引数:オブザーバ(通常this)、第二引数:通知名)
        NotificationCenter.DefaultCenter.AddObserver(this, "initialSetUp");
        NotificationCenter.DefaultCenter.AddObserver(this, "cameraPosLevelChanged");
    }

    void Start()
    {
        // Reports the slot to the shelf once at start. Later reports come only from
        // blockMoveFinished.
        bookShelfManager.setBlockPos(myBlockID, blockPos);
    }

    public void OnPointerDown(PointerEventData _eventData)
    {
        gameMainManager.checkSelectedObj(isSwipable);
    }

    void cameraPosLevelChanged()
    {
        changeMyCollider();
    }

    void initialSetUp()
    {
        changeMyCollider();

        float defPos = 0;

        // Once the shelf is solved, the shelf has moved 1 unit in +x, so every slot position
        // shifts by 1.
        if (FlagManager.Instance.gimmickFlagNo[24] > 0)
        {
            defPos = 1;
        }

        // Flags 25 to 28 hold the slots of blocks 0 to 3.
        blockPos = FlagManager.Instance.gimmickFlagNo[25 + myBlockID];

        // Slots are 0.74 apart, matching the tween distance. For example, slot 1 gives x =
        // -2.67364, or -1.67364 after the solve. A value outside 0 to 2 matches no case, so the x
        // stays at 0 or 1.
        switch (blockPos)
        {
            case 0:
                defPos += -1.93364f;
                break;
            case 1:
                defPos += -2.67364f;
                break;
            case 2:
                defPos += -3.41364f;
                break;
        }

        this.transform.position = new Vector3(defPos, 
                                            this.transform.position.y,
                                            this.transform.position.z);
    }

    void changeMyCollider()
    {
        if (mainCameraManager.checkCameraPosLevel() == 1)
        {
            // Nothing here turns the collider off at level 1 once flag 24 is set. That case relies
            // on a level change to run the else branch.
            if(FlagManager.Instance.gimmickFlagNo[24] == 0){
                this.GetComponent<Collider>().enabled = true;
            }
        }
        else
        {
            this.GetComponent<Collider>().enabled = false;
        }
    }

    public void OnBeginDrag(PointerEventData _eventData)
    {
        startPos = _eventData.position.x;
    }

    public void OnDrag(PointerEventData _eventData)
    {
    }

    public void OnEndDrag(PointerEventData _eventData)
    {
        if (FlagManager.Instance.gimmickFlagNo[24] == 0)
        {
            // Swipes of 80 pixels or less are ignored. isBlockMoving blocks a new swipe until the
            // tween or shake finishes.
            if (Mathf.Abs(startPos - _eventData.position.x) > 80 && ! isBlockMoving)
            {
                isBlockMoving = true;

                // A leftward swipe moves the block toward -x, and the slot number goes up.
                if (startPos > _eventData.position.x)//左にスライド。ブロックは右に行く
                {
                    // At the end slot the block shakes instead of moving. The flag and slot stay
                    // unchanged, and blockShakeFinished clears the lock.
                    if (blockPos == 2)
                    {
                        iTween.ShakePosition(this.gameObject, iTween.Hash("x", 0.01f, "y", 0.01f, "time", 0.5f, "oncomplete", "blockShakeFinished", "oncompletetarget", this.gameObject));
                    }
                    else
                    {
                        blockPos++;
                        // The new slot is saved as soon as the move starts. The shelf is told only
                        // when the tween completes.
                        FlagManager.Instance.saveGimmickFlag(25+myBlockID, blockPos);
                        iTween.MoveBy(this.gameObject, iTween.Hash("x", -0.74f, "time", 0.5f, "easeType", iTween.EaseType.easeOutQuad,
                                                                "oncomplete", "blockMoveFinished", "oncompletetarget", this.gameObject));
                    }
                }
                else//右にスライド。ブロックは左に行く
                {
                    // Slot 0 is the other end, so a rightward swipe there only shakes.
                    if (blockPos == 0)
                    {
                        iTween.ShakePosition(this.gameObject, iTween.Hash("x", 0.01f, "y", 0.01f, "time", 0.5f, "oncomplete", "blockShakeFinished", "oncompletetarget", this.gameObject));
                    }
                    else
                    {
                        blockPos--;
                        FlagManager.Instance.saveGimmickFlag(25 + myBlockID, blockPos);
                        iTween.MoveBy(this.gameObject, iTween.Hash("x", 0.74f, "time", 0.5f, "easeType", iTween.EaseType.easeOutQuad,
                                                            "oncomplete", "blockMoveFinished", "oncompletetarget", this.gameObject));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Called by iTween when the move ends. Reporting here means the shelf checks the answer only
    /// after the block has visibly arrived.
    /// </summary>
    public void blockMoveFinished()
    {
        isBlockMoving = false;
        bookShelfManager.setBlockPos(myBlockID, blockPos);
    }

    public void blockShakeFinished()
    {
        isBlockMoving = false;
    }
}
