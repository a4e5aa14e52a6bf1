/*
 * Handles a horizontal swipe on the box cap. The collider is active only at camera level 2 while
 * gimmick flag 1 is 0. A drag wider than 100 pixels saves flag 1 and asks AmidaBoxManager to play
 * the cap-open animation, which also enables the hole's collider. On initial setup, if the cap was
 * opened earlier (flag 1) but flag 2 is still 0, the open animation is replayed to restore that
 * state.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class AmidaBoxCapManager : MonoBehaviour, IPointerDownHandler, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public GameMainManager gameMainManager;
    public ItemManager itemManager;
    public MainCameraManager mainCameraManager;
    public AmidaBoxManager amidaBoxManager;

    /// <summary>
    /// Screen x of the pointer when the drag began. OnEndDrag compares the release x against it.
    /// </summary>
    float startPos;

    /// <summary>
    /// Passed to checkSelectedObj on pointer down. It is true here because this object takes swipes
    /// rather than clicks.
    /// </summary>
    bool isSwipable = true;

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

    void cameraPosLevelChanged()
    {
        changeMyCollider();
    }

    void initialSetUp()
    {
        changeMyCollider();

        // When flag 2 is set, this is skipped; AmidaBoxManager.initialSetUp sets the
        // "amidaCleared" animator state instead.
        if (FlagManager.Instance.gimmickFlagNo[1] > 0 && FlagManager.Instance.gimmickFlagNo[2] == 0)
        {
            amidaBoxManager.amidaCapOpenAnim();
        }
    }

    void changeMyCollider()
    {
        // The cap takes swipes only from the close view, and only until it has been opened once.
        if (mainCameraManager.checkCameraPosLevel() == 2 && FlagManager.Instance.gimmickFlagNo[1] == 0)
        {
            this.GetComponent<Collider>().enabled = true;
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
        // Swipes are ignored while flag 1 is already set or while gameMainManager reports an
        // object animation in progress.
        if (FlagManager.Instance.gimmickFlagNo[1] == 0 && ! gameMainManager.checkObjAnimationMode())
        {
            // Either direction counts. For example, a press at x 400 released at x 290 gives 110,
            // which opens the cap, while a release at 320 gives 80, which does nothing.
            if (Mathf.Abs(startPos - _eventData.position.x) > 100)
            {
                // The flag is saved before the animation starts, so a later initialSetUp sees the
                // cap as open.
                FlagManager.Instance.saveGimmickFlag(1, 1);

                this.GetComponent<Collider>().enabled = false;
                amidaBoxManager.amidaCapOpenAnim();

            }
        }
    }
}
