/*
 * Runs the step that drops the ball into the box. The hole's collider is on only at camera level 2
 * after the cap is open (flag 1) and before the ball is in (flag 2). A click that passes the
 * checks and uses item 0 saves flag 2 and starts a coroutine. The coroutine animates the ball,
 * destroys its room object, plays the box's ball-in animation and moves the camera. It then hands
 * off to AmidaBoxManager.checkSignalObj, which later turns object-animation mode back off.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;

public class AmidaBoxHoleManager : MonoBehaviour, IPointerDownHandler, IPointerClickHandler
{
    public GameMainManager gameMainManager;
    public ItemManager itemManager;
    public MainCameraManager mainCameraManager;
    public RoomItemManager roomItemManager;
    public AmidaBoxManager amidaBoxManager;

    /// <summary>
    /// Camera pose moved to after the ball drops in. It matches AmidaBoxManager's cPos2, the view
    /// used once flag 2 is 1.
    /// </summary>
    static Vector3 cPos = new Vector3(0.87f, 1.20f, 4.24f);
    static Vector3 cAngles = new Vector3(0, 0, 0);
    static float cFieldOfView = 60f;

    bool isSwipable = false;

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
        // itemUse(0) comes last in the && chain, so the item is only used once every other check
        // has passed.
        if (gameMainManager.checkGameStatus() &&
            mainCameraManager.checkCameraPosLevel() == 2 &&
            FlagManager.Instance.gimmickFlagNo[2] == 0 && itemManager.itemUse(0))
        {
            FlagManager.Instance.saveGimmickFlag(2, 1);
            // Disabling the collider at once stops a second click from restarting the coroutine
            // during the animation.
            this.GetComponent<BoxCollider>().enabled = false;

            StartCoroutine("amidaClearAnim");
        }
    }

    void cameraPosLevelChanged()
    {
        changeMyCollider();
    }

    void initialSetUp()
    {
        changeMyCollider();
    }

    void changeMyCollider()
    {
        if (mainCameraManager.checkCameraPosLevel() == 2 && FlagManager.Instance.gimmickFlagNo[1] > 0 && FlagManager.Instance.gimmickFlagNo[2] == 0)
        {
            this.GetComponent<BoxCollider>().enabled = true;
        }
        else
        {
            this.GetComponent<BoxCollider>().enabled = false;
        }
    }

    /// <summary>
    /// Called from AmidaBoxManager.amidaCapOpenAnim. It enables the collider without checking the
    /// camera level.
    /// </summary>
    public void amidaBoxCapOpened()
    {
        this.GetComponent<BoxCollider>().enabled = true;
    }

    IEnumerator amidaClearAnim()
    {
        // Object-animation mode stays on through this coroutine and
        // AmidaBoxManager.lookAtSignalObj, which turns it off at the end.
        gameMainManager.objAnimationOn();

        roomItemManager.setRoomItem(0, false);
        yield return new WaitForSeconds(0.3f);
        // The ball moves 0.2 units back along z over 0.4 seconds. The following wait of 0.4
        // seconds lets the sound play as the move ends.
        iTween.MoveBy(GameObject.Find("amidaBall"), iTween.Hash("z", -0.2f, "time", 0.4f, "easeType", iTween.EaseType.easeInOutQuad));
        yield return new WaitForSeconds(0.4f);
        SoundController.Instance.PlaySE("billiard-pocket1");

        roomItemManager.destroyRoomObj(0);

        amidaBoxManager.amidaBallInAnim();

        // Stores this pose as the level-2 view and animates to it over 2.8 seconds. The 2.8-second
        // wait below lines up with that move.
        mainCameraManager.setCameraInfo(cPos, cAngles, cFieldOfView, 2);
        mainCameraManager.moveCameraPosAnim(2.8f, false);

        yield return new WaitForSeconds(2.8f);

        amidaBoxManager.checkSignalObj();
    }
}
