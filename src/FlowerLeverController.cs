/*
 * Spins one of several levers a full turn per click and, when the spin ends, reports leverID to
 * flowerManager.inputFlowerBtnVal. Lever 0 responds only once gimmick flag 67 is above 0, while
 * the others respond whenever the game status check passes. wrongFAnim plays a longer reverse spin
 * whose completion ends the animation state without reporting any input. The levers are clickable
 * at camera level 2.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class FlowerLeverController : MonoBehaviour,IPointerDownHandler, IPointerClickHandler
{
    public GameMainManager gameMainManager;
    public ItemManager itemManager;
    public MainCameraManager mainCameraManager;
    public FlowerManager flowerManager;
    /// <summary>
    /// Private and never assigned here, so checkSelectedObj always receives false.
    /// </summary>
    bool isSwipable;
    
    //right left up under (from left and input order)order 1234
    public int leverID;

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
        if (gameMainManager.checkGameStatus()){
            if(leverID == 0){
                if(FlagManager.Instance.gimmickFlagNo[67] > 0){
                    //67 sensor is
                    gameMainManager.objAnimationOn();
                    // A 360 degree turn leaves the lever at its starting angle, and the false
                    // parameter tells leverAnimFinished to report the input.
                    iTween.RotateAdd(this.gameObject,
                                     iTween.Hash("z",360f,
                                                 "time",0.5f,
                                                 "easeType",iTween.EaseType.easeInOutQuad,
                                                 "oncomplete", "leverAnimFinished", "oncompleteparams", false, "oncompletetarget", this.gameObject));
                }
            }else{
                gameMainManager.objAnimationOn();
                iTween.RotateAdd(this.gameObject,
                                 iTween.Hash("z",360f,
                                             "time",0.5f,
                                             "easeType",iTween.EaseType.easeInOutQuad,
                                             "oncomplete", "leverAnimFinished", "oncompleteparams", false, "oncompletetarget", this.gameObject));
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
    }
    
    void changeMyCollider()
    {
        if (mainCameraManager.checkCameraPosLevel() == 2){
            if(FlagManager.Instance.gimmickFlagNo[68] == 0){
            // Switched on at level 2 only while flag 68 is 0; once flag 68 is set, the collider
            // keeps whatever state it had.
            GetComponent<BoxCollider>().enabled = true;  
            }
        }else{
            GetComponent<BoxCollider>().enabled = false;
        }
    }

    //if true, anim don't finish
    public void leverAnimFinished(bool _isWrongAnim)
    {
        // Runs for both the normal spin and wrongFAnim, so the animation state is always released
        // before any input is passed on.
        gameMainManager.objAnimationOff();
        if(!_isWrongAnim){
           flowerManager.inputFlowerBtnVal(leverID);
        }
    }

    public void wrongFAnim()
    {
        gameMainManager.objAnimationOn();
        // -1080 degrees is three full reverse turns in 0.8 s, ending at the starting angle, and
        // passing true means no value is reported.
        iTween.RotateAdd(this.gameObject,
                         iTween.Hash("z",-1080f,
                                     "time",0.8f,
                                     "easeType",iTween.EaseType.easeInOutQuad,
                                     "oncomplete", "leverAnimFinished", "oncompleteparams", true, "oncompletetarget", this.gameObject));
    }
}
