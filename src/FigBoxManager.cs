/*
 * Steps a set of boxes through an opening sequence, one step per click, and snaps them back to
 * their start poses when the camera leaves level 2. A click is handled only when
 * gameMainManager.checkGameStatus() passes. It then calls objAnimationOn, and each movement
 * tween's callback figboxMoveFinished calls objAnimationOff. The collider is switched on at camera
 * level 2 when this side's flag is 0 and gimmick flag 40 equals shelfCornerID. initialSetUp has to
 * run before any return to the start poses, because setDefPosition reads the poses it records.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class FigBoxManager : MonoBehaviour,IPointerDownHandler, IPointerClickHandler
{
    public GameMainManager gameMainManager;
    public MainCameraManager mainCameraManager;
    /// <summary>
    /// Private and never assigned in this class, so checkSelectedObj always receives false.
    /// </summary>
    bool isSwipable;

    public GameObject[] figBoxes;
    /// <summary>
    /// Counts the clicks handled so far: 0 means closed, 1 to figBoxes.Length-1 is the index of the
    /// next box to slide, and figBoxes.Length means the final close comes next.
    /// </summary>
    int boxStatus;
    public bool isLeft;
    /// <summary>
    /// Compared with gimmick flag 40 to decide which corner's boxes respond, and the value 5 also
    /// unlocks frame3 after the last close.
    /// </summary>
    public int shelfCornerID; //from0

    /// <summary>
    /// Start poses captured in initialSetUp, index-matched to figBoxes, so setDefPosition can undo
    /// every animation at once.
    /// </summary>
    private List<Vector3> figPosition = new List<Vector3>();
    private List<Vector3> figRotation = new List<Vector3>();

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
            gameMainManager.objAnimationOn();
            
            // With three boxes: click 1 runs figFirstAnim on all three, clicks 2 and 3 slide boxes
            // 1 and 2, and click 4 closes box 0, so box 0 never gets figTopAnim.
            if(boxStatus ==0){
                //1 top open
                for(int i= 0; i< figBoxes.Length; i++ ){
                    figFirstAnim(i);
                }
            }else if(boxStatus == figBoxes.Length){
                // Switched off before the final tween, so later clicks no longer reach this
                // handler until changeMyCollider enables it again.
                GetComponent<Collider>().enabled = false;
                
                //last close
                iTween.MoveBy(figBoxes[0],
                              iTween.Hash("y", -0.3f,
                                     "z", 0.25f,
                                     "time",0.5f,
                                     "easeType",iTween.EaseType.easeOutQuad,
                                     "oncomplete", "figboxMoveFinished", "oncompletetarget", this.gameObject));
                iTween.RotateAdd(figBoxes[0],
                                 iTween.Hash("x",50f,
                                             "time",0.5f,
                                             "easeType",iTween.EaseType.easeOutQuad));
            }else{
                figTopAnim(boxStatus);
            }

            //Scenario33
            //The frame in box class 5 can be touched
            if(boxStatus != figBoxes.Length){
                boxStatus++;
            }else if(boxStatus == figBoxes.Length && shelfCornerID == 5 && FlagManager.Instance.gimmickFlagNo[41]==0){
                GameObject.Find("frame3").GetComponent<Collider>().enabled = true;//take my fig5 FrameCollider
            }
        }
    }

    void cameraPosLevelChanged()
    {
        changeMyCollider();
    }

    void initialSetUp()
    {
        // Runs before the pose lists are filled; on the first call boxStatus is still its default
        // 0, so setDefPosition is not reached.
        changeMyCollider();

        boxStatus = 0;
        // Appends to the lists; if this runs again, the first entries stay at indices 0 to
        // Length-1 and setDefPosition keeps using those.
        for(int i=0; i< figBoxes.Length; i++){
            figPosition.Add(figBoxes[i].transform.position);
            figRotation.Add(figBoxes[i].transform.eulerAngles);
        }
    }

    void changeMyCollider()
    {
        // At level 2 the collider is only ever switched on here, never off; at any other level it
        // is switched off and opened boxes snap back.
        if(mainCameraManager.checkCameraPosLevel() == 2){
            if(isLeft == true) {
                //inLeft
                //1 fakeClear1 was finished. 0fakeClear2 clear is not still
                if(FlagManager.Instance.gimmickFlagNo[38] == 0 && FlagManager.Instance.gimmickFlagNo[40] == shelfCornerID){
                    GetComponent<Collider>().enabled = true;
                }
            }else {
                if(FlagManager.Instance.gimmickFlagNo[39] == 0 && FlagManager.Instance.gimmickFlagNo[40] == shelfCornerID){
                    GetComponent<Collider>().enabled = true;
                }
            }
        }else{
            GetComponent<Collider>().enabled = false;
            if(boxStatus != 0){
                boxStatus = 0;
                setDefPosition();
            }
        }
    }
    
    void figFirstAnim(int _val)
    {
        iTween.MoveBy(figBoxes[_val],
                      iTween.Hash("y", -0.2f,
                                      "z", 0.1f,
                                      "time",0.5f,
                                      "easeType",iTween.EaseType.easeOutQuad,
                                      "oncomplete", "figboxMoveFinished", "oncompletetarget", this.gameObject));

        iTween.RotateAdd(figBoxes[_val],
                         iTween.Hash("x",20f,
                                     "time",0.5f,
                                     "easeType",iTween.EaseType.easeOutQuad));
    }

    void figboxMoveFinished()
    {
        gameMainManager.objAnimationOff();
    }

    void figTopAnim(int _cnt)
    {
        // Each later box moves a little less. Box 1 moves x 0.05 and z 0.3, box 3 moves x 0.03 and
        // z 0.28.
        float xPos= 0.05f- 0.01f *(_cnt-1);
        float zPos= 0.3f- 0.01f*(_cnt-1);
        iTween.MoveBy(figBoxes[_cnt],
                      iTween.Hash("x", xPos,
                                  "z", zPos,
                                  "time",0.5f,
                                  "easeType",iTween.EaseType.easeOutQuad,
                                  "oncomplete", "figboxMoveFinished", "oncompletetarget", this.gameObject));
        
        iTween.RotateAdd(figBoxes[_cnt],
                         iTween.Hash("y",35f,
                                     "time",0.5f,
                                     "easeType",iTween.EaseType.easeOutQuad));
    }

    void setDefPosition()
    {
        for(int i =0; i< figBoxes.Length; i++){
            figBoxes[i].transform.position = figPosition[i];
            figBoxes[i].transform.eulerAngles = figRotation[i];
        }
    }
}
