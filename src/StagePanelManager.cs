/*
 * Plays the stage opening once the key box has opened, then runs a seven-step picture puzzle.
 * stageJclearAnim starts a chain of iTween callbacks: the seat cap opens, the seat drops, the cap
 * closes while the panel flips, the panel drops, the curtains slide open, and picBoardDown lowers
 * the current picture board. Each weather button press calls inputWbtnVal, which lifts that board
 * and checks the value against ansVal. inputWval.Count is the index of the current board and is
 * shared by picBoardDown, picBoardUp and their callbacks. Start puts objects straight into their
 * end poses when flag 73 is already set.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class StagePanelManager : MonoBehaviour
{
    public GameMainManager gameMainManager;
    public GameObject stageSeatCap;
    public GameObject stageSeat;
    public GameObject[] stageCurtains;
    public GameObject[] picBoards;
    public GameObject picBoardRope;
    public stageWeatherBtnController[] wPanels;
    public PicFrameController picFrameController;

    /// <summary>
    /// Values entered so far. Its Count is both the next answer index and the index into picBoards,
    /// and the list is emptied on a wrong value.
    /// </summary>
    private List<int> inputWval = new List<int>();

     //from left == picboard  from up == stageCurtains
     private int[] ansVal = new int[]{0,2,0,1,2,1,0};

    void Start()
    {
        // With flag 73 set the opening has already happened, so the seat, this panel and the five
        // curtains are placed at fixed world positions without animating.
        if(FlagManager.Instance.gimmickFlagNo[73] > 0){
            stageSeat.transform.position = new Vector3(-0.003582523f, 1.297726f, -3.05561f);
            transform.position = new Vector3(-0.0039016f, 1.228356f, -2.706108f);
            transform.localEulerAngles = new Vector3(-90f, 0f,0f);
            
            stageCurtains[0].transform.position = new Vector3(0.8490258f, 3.272213f, -3.195026f);
            stageCurtains[1].transform.position = new Vector3(1.233609f, 3.591891f,  -3.187561f);
            stageCurtains[2].transform.position = new Vector3(0.8432947f, 3.914085f, -3.180508f);
            stageCurtains[3].transform.position = new Vector3(1.249599f, 4.227666f, -3.173595f);
            stageCurtains[4].transform.position = new Vector3(0.8412438f, 4.535785f, -3.166623f);
            
            // inputWval is empty here, so picBoardDown lowers board 0. With flag 78 set, only
            // board 6 and the rope move, with no callback, so objAnimationOff and the panel
            // colliders are not touched on this path.
            if(FlagManager.Instance.gimmickFlagNo[78] == 0){
                picBoardDown();
            }else if(FlagManager.Instance.gimmickFlagNo[78] > 0){
                //last picboard is almost down
                iTween.MoveBy(picBoards[6],
                              iTween.Hash("z", -0.6f,
                                          "time",0.5f,
                                          "easeType",iTween.EaseType.easeInOutQuad));
                iTween.MoveBy(picBoardRope,
                              iTween.Hash("z", -0.6f,
                                          "time",0.5f,
                                          "easeType",iTween.EaseType.easeInOutQuad));
            }
        }
    }

    public void inputWbtnVal(int _wBtnID)
    {
        //in weatherbtn Conctroller (look in prefab)
        //it is listed by order. (checkList[0],[1]... order[0], [1]...)
        
        picBoardUp();
        // picBoardUp ran before this Add, so it lifted the board at the old Count, the one this
        // press answers.
        inputWval.Add(_wBtnID);
        Debug.Log(_wBtnID);
        
        // Only the newest value is checked, because earlier ones already passed. With ansVal
        // starting 0, 2: pressing 0 gives Count 1 and 0 equals ansVal[0], a right value; pressing
        // 1 next gives Count 2 and 1 differs from ansVal[1], so the list is cleared back to Count
        // 0.
        if (inputWval[inputWval.Count-1] != ansVal[inputWval.Count-1]){
            //wrong value
            picFrameController.setAnimInfo(_wBtnID, true, false);
            inputWval.Clear(); 
        }else if(inputWval.Count == ansVal.Length){
            //all right
            FlagManager.Instance.saveGimmickFlag(78, 1);
            // Reached when the seventh value matches, with flag 78 already saved. The first bool
            // passed to setAnimInfo is true only for a wrong value, and the second only for this
            // final match.
            picFrameController.setAnimInfo(_wBtnID, false, true);
        }else{
            //right value
            picFrameController.setAnimInfo(_wBtnID, false, false);
        }
    }

    //clear! and start animation

    public void stageJclearAnim()
    {
        // The animation state set by the caller is released only at the end of this chain, in
        // picBoardDown or its last callback.
        iTween.RotateAdd(stageSeatCap,
                         iTween.Hash("x",90f,
                                     "time",0.5f,
                                     "easeType",iTween.EaseType.easeInOutQuad,
                                     "oncomplete", "seatCapOpened", "oncompletetarget", this.gameObject));
    }

    void seatCapOpened()
    {
        iTween.MoveBy(stageSeat,
                      iTween.Hash("y",-0.6f,
                                  "time",1f,
                                  "easeType",iTween.EaseType.easeInOutQuad,
                                  "oncomplete", "stageSeatMoved", "oncompletetarget", this.gameObject));
    }
    
    void stageSeatMoved()
    {
        // -90 undoes the +90 from stageJclearAnim, closing the cap while the panel turns 180
        // degrees; only the panel tween has a callback.
        iTween.RotateAdd(stageSeatCap,
                         iTween.Hash("x",-90f,
                                     "time",0.5f,
                                     "easeType",iTween.EaseType.easeInOutQuad));
        
        iTween.RotateAdd(this.gameObject,
                         iTween.Hash("x",180f,
                                     "time",0.8f,
                                     "easeType",iTween.EaseType.easeInOutQuad,
                                     "oncomplete", "panelRotated", "oncompletetarget", this.gameObject));
    }
    
    void panelRotated()
    {
        iTween.MoveBy(this.gameObject,
                      iTween.Hash("y",-0.6f,
                                  "time",0.4f,
                                  "easeType",iTween.EaseType.easeInOutQuad,
                                  "oncomplete", "stageBodyAnimFinished", "oncompletetarget", this.gameObject));
    }
    
    void stageBodyAnimFinished()
    {
        // Curtain delays of 0, 0.5, 1, 1.5 and 2 s with times of 5, 4.5, 4, 3.5 and 3 s make every
        // curtain stop at 5 s, so the single callback on curtain 0 fires when all are open.
        iTween.MoveBy(stageCurtains[0],
                      iTween.Hash("z",1.5f,
                                  "time",5f,
                                  "easeType",iTween.EaseType.linear,
                                  "oncomplete", "stageJclearAnimFinished", "oncompletetarget", this.gameObject));
        
        iTween.MoveBy(stageCurtains[1],
                      iTween.Hash("z",1.5f,
                                  "time",4.5f,
                                  "delay", 0.5f,
                                  "easeType",iTween.EaseType.linear));
        iTween.MoveBy(stageCurtains[2],
                      iTween.Hash("z",1.5f,
                                  "time",4f,
                                  "delay", 1f,
                                  "easeType",iTween.EaseType.linear));
        iTween.MoveBy(stageCurtains[3],
                      iTween.Hash("z",1.5f,
                                  "time",3.5f,
                                  "delay", 1.5f,
                                  "easeType",iTween.EaseType.linear));
        iTween.MoveBy(stageCurtains[4],
                      iTween.Hash("z",1.5f,
                                  "time",3f,
                                  "delay", 2f,
                                  "easeType",iTween.EaseType.linear));


    }

    void stageJclearAnimFinished()
    {

        // Lowers the board for the current Count, which is 0 unless buttons were already pressed.
        picBoardDown();
    }

    //go back start

    public void resetCurtainsAnim()
    {
        // Moves the curtains back by 1.5, curtain 4 first. Each delay plus time comes to 1 s
        // (0.2+0.8, 0.4+0.6 and so on), so all are shut when curtain 4's callback fires.
        iTween.MoveBy(stageCurtains[4],
                      iTween.Hash("z",-1.5f,
                                  "time",1f,
                                  "easeType",iTween.EaseType.linear,
                                  "oncomplete", "stageJclearResetAnim1Finished", "oncompletetarget", this.gameObject));

        iTween.MoveBy(stageCurtains[3],
                      iTween.Hash("z",-1.5f,
                                  "time",0.8f,
                                  "delay", 0.2f,
                                  "easeType",iTween.EaseType.linear));
        iTween.MoveBy(stageCurtains[2],
                      iTween.Hash("z",-1.5f,
                                  "time",0.6f,
                                  "delay", 0.4f,
                                  "easeType",iTween.EaseType.linear));
        iTween.MoveBy(stageCurtains[1],
                      iTween.Hash("z",-1.5f,
                                  "time",0.4f,
                                  "delay", 0.6f,
                                  "easeType",iTween.EaseType.linear));
        iTween.MoveBy(stageCurtains[0],
                      iTween.Hash("z",-1.5f,
                                  "time",0.2f,
                                  "delay", 0.8f,
                                  "easeType",iTween.EaseType.linear));
    }

    void stageJclearResetAnim1Finished()
    {
        // The pictures are reset while the curtains are shut. The reopening uses delays of 1 to
        // 1.8 s and times of 1 to 0.2 s, so every curtain ends at 2 s, when curtain 0's callback
        // fires.
        picFrameController.setPicObjReset();
        
        iTween.MoveBy(stageCurtains[0],
                      iTween.Hash("z",1.5f,
                                  "time",1f,
                                  "delay",1f,
                                  "easeType",iTween.EaseType.linear,
                                  "oncomplete", "stageJclearResetAnimFinished", "oncompletetarget", this.gameObject));
        
        iTween.MoveBy(stageCurtains[1],
                      iTween.Hash("z",1.5f,
                                  "time",0.8f,
                                  "delay",1.2f,
                                  "easeType",iTween.EaseType.linear));
        iTween.MoveBy(stageCurtains[2],
                      iTween.Hash("z",1.5f,
                                  "time",0.6f,
                                  "delay",1.4f,
                                  "easeType",iTween.EaseType.linear));
        iTween.MoveBy(stageCurtains[3],
                      iTween.Hash("z",1.5f,
                                  "time",0.4f,
                                  "delay",1.6f,
                                  "easeType",iTween.EaseType.linear));
        iTween.MoveBy(stageCurtains[4],
                      iTween.Hash("z",1.5f,
                                  "time",0.2f,
                                  "delay",1.8f,
                                  "easeType",iTween.EaseType.linear));
    }

    void stageJclearResetAnimFinished()
    {
        // Ends the reset by lowering the board for the current Count.
        picBoardDown();
    }

    //use inputWval
    public void picBoardDown()
    {
        // Once all seven values are entered there is no board left to lower, so only the animation
        // state is released.
        if(inputWval.Count < ansVal.Length){
            iTween.MoveBy(picBoards[inputWval.Count],
                          iTween.Hash("z", -0.6f,
                                      "time",0.5f,
                                      "easeType",iTween.EaseType.easeInOutQuad));
            // The tilt starts after 0.2 s and lasts 0.3 s, ending with the 0.5 s drop. The
            // follow-up turns of -30, +50 and -20 sum to 0, so the board swings and settles at its
            // starting angle.
            iTween.RotateAdd(picBoards[inputWval.Count],
                             iTween.Hash("x", -30f,
                                         "time",0.3f,
                                         "delay",0.2f,
                                         "easeType",iTween.EaseType.easeInOutQuad,
                                         "oncomplete", "picBoardDownAnim1Finish", "oncompletetarget", this.gameObject)); 
            iTween.MoveBy(picBoardRope,
                          iTween.Hash("z", -0.6f,
                                      "time",0.5f,
                                      "easeType",iTween.EaseType.easeInOutQuad));
            
        }else{
            gameMainManager.objAnimationOff();
        }
    }

    void picBoardDownAnim1Finish()
    {
        // Reads inputWval.Count again, so the same board keeps swinging only if the list does not
        // change in between.
        iTween.RotateAdd(picBoards[inputWval.Count],
                         iTween.Hash("x", 50f,
                                     "time",0.2f,
                                     "easeType",iTween.EaseType.easeInOutQuad,
                                     "oncomplete", "picBoardDownAnim2Finish", "oncompletetarget", this.gameObject)); 
    }

    void picBoardDownAnim2Finish()
    {
        iTween.RotateAdd(picBoards[inputWval.Count],
                         iTween.Hash("x", -20f,
                                     "time",0.2f,
                                     "easeType",iTween.EaseType.easeInOutQuad,
                                     "oncomplete", "picBoardDownAnim3Finish", "oncompletetarget", this.gameObject)); 
    }

    void picBoardDownAnim3Finish()
    {
        gameMainManager.objAnimationOff();

        // After the swing, the animation state is released and each weather panel's collider is
        // switched back on.
        for(int i=0; i < wPanels.Length; i++){
            wPanels[i].enableWpanelCollider();
        }
    }

    public void picBoardUp()
    {
        // Lifts the board at the current Count by 0.6, undoing picBoardDown's drop, and the rope
        // moves with it. This runs before inputWbtnVal adds the value.
        iTween.MoveBy(picBoards[inputWval.Count],
                      iTween.Hash("z", 0.6f,
                                  "time",0.5f,
                                  "easeType",iTween.EaseType.easeInOutQuad,
                                  "oncomplete", "picBoardUpAnim1Finish", "oncompletetarget", this.gameObject));
        iTween.MoveBy(picBoardRope,
                      iTween.Hash("z", 0.6f,
                                  "time",0.5f,
                                  "easeType",iTween.EaseType.easeInOutQuad)); 
    }

    void picBoardUpAnim1Finish()
    {
    }
}
