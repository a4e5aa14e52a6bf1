/*
 * Picks which hint dialog to show for the player's current progress. initialSetUp turns on dialog
 * mode, sets the language index and activates this object, then showHintDlg walks a fixed list of
 * gimmick flags; the first one still 0 selects hint index 0 to 10. A hint already marked through
 * updateHintStatus (hintFlagNo equal to 1) opens the second dialog, otherwise the first one opens
 * with the language index. closeHintDlg deactivates this object and turns dialog mode off.
 */
using UnityEngine;
using UnityEngine.UI;

public class HintDlgManager : MonoBehaviour
{
    public GameMainManager gameMainManager;
    public HintDlg1Controller hintDlg1;
    public HintDlg2Controller hintDlg2;
    /// <summary>
    /// 0 for a Japanese system language, 1 for any other; it is set only in initialSetUp, so it
    /// stays 0 until that runs.
    /// </summary>
    int langNo;

    public void showHintDlg(){
        // Order matters: the chain stops at the first gimmick flag that is 0. Example: flags 4 and
        // 9 nonzero and flag 23 zero give index 2, so hintFlagNo[2] decides between openDlg2(2)
        // and openDlg1(langNo, 2).
        if(FlagManager.Instance.gimmickFlagNo[4] == 0){
            if(FlagManager.Instance.hintFlagNo[0] == 1){
                hintDlg2.openDlg2(0);
            }else{
                hintDlg1.openDlg1(langNo, 0);
            }
        }else if(FlagManager.Instance.gimmickFlagNo[9] == 0){
            if(FlagManager.Instance.hintFlagNo[1] == 1){
                hintDlg2.openDlg2(1);
            }else{
                hintDlg1.openDlg1(langNo, 1);
            }
        }else if(FlagManager.Instance.gimmickFlagNo[23] == 0){
            if(FlagManager.Instance.hintFlagNo[2] == 1){
                hintDlg2.openDlg2(2);
            }else{
                hintDlg1.openDlg1(langNo, 2);
            }
        }else if(FlagManager.Instance.gimmickFlagNo[24] == 0){
            if(FlagManager.Instance.hintFlagNo[3] == 1){
                hintDlg2.openDlg2(3);
            }else{
                hintDlg1.openDlg1(langNo, 3);
            }
        }else if(FlagManager.Instance.gimmickFlagNo[37] == 0){
            if(FlagManager.Instance.hintFlagNo[4] == 1){
                hintDlg2.openDlg2(4);
            }else{
                hintDlg1.openDlg1(langNo, 4);
            }
        }else if(FlagManager.Instance.gimmickFlagNo[46] == 0){
            if(FlagManager.Instance.hintFlagNo[5] == 1){
                hintDlg2.openDlg2(5);
            }else{
                hintDlg1.openDlg1(langNo, 5);
            }
        }else if(FlagManager.Instance.gimmickFlagNo[51] == 0){
            if(FlagManager.Instance.hintFlagNo[6] == 1){
                hintDlg2.openDlg2(6);
            }else{
                hintDlg1.openDlg1(langNo, 6);
            }
        }else if(FlagManager.Instance.gimmickFlagNo[54] == 0){
            if(FlagManager.Instance.hintFlagNo[7] == 1){
                hintDlg2.openDlg2(7);
            }else{
                hintDlg1.openDlg1(langNo, 7);
            }
        }else if(FlagManager.Instance.gimmickFlagNo[63] == 0){
            if(FlagManager.Instance.hintFlagNo[8] == 1){
                hintDlg2.openDlg2(8);
            }else{
                hintDlg1.openDlg1(langNo, 8);
            }
        }else if(FlagManager.Instance.gimmickFlagNo[68] == 0){
            if(FlagManager.Instance.hintFlagNo[9] == 1){
                hintDlg2.openDlg2(9);
            }else{
                hintDlg1.openDlg1(langNo, 9);
            }
        }else if(FlagManager.Instance.gimmickFlagNo[79] == 0){
            if(FlagManager.Instance.hintFlagNo[10] == 1){
                hintDlg2.openDlg2(10);
            }else{
                hintDlg1.openDlg1(langNo, 10);
            }
        }else{
            closeHintDlg();
        }
    }
    

    public void closeHintDlg(){
        this.gameObject.SetActive(false);
        gameMainManager.dlgModeOff();
    }

    public void initialSetUp(){
        gameMainManager.dlgModeOn();
        string lang = Application.systemLanguage.ToString();
        if(lang == "Japanese"){
            langNo = 0;
        }else{
            langNo = 1;
        }
        this.gameObject.SetActive(true);
        showHintDlg();
    }

    public void updateHintStatus(int _flagNo){
        // Marks hint _flagNo as seen; the next showHintDlg at that stage opens the second dialog
        // instead of the first.
        FlagManager.Instance.saveHintFlag(_flagNo, 1);
    }
}
