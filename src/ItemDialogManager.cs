/*
 * Shows the item dialog for one item number: it sets item dialog mode, places the item's model
 * through RoomItemManager, sets the name and close label by system language and turns on the
 * dialog camera. Closing undoes this, tells ItemBoxesManager, then pops dismantleItemNo so each
 * dismantled part gets its own dialog in turn. Both paths also advance the play guide counter in
 * gimmick flag 81.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ItemDialogManager : MonoBehaviour
{
    public ItemBoxesManager itemBoxesManager;
    public ItemManager itemManager;
    public RoomItemManager roomItemManager;
    public EscapeItems escapeItems;
    public GameMainManager gameMainManager;
    public GameObject itemDialogCamera;
    public Text itemNameStr;
    public Image itemDlgCloseBtn;
    public Text itemDlgCloseBtnText;
    public List<int> dismantleItemNo = new List<int>();

    public void openItemDlg(int _itemNo){
        Debug.Log("Dlg itemNo : " + _itemNo);
        if(!gameMainManager.checkItemDlgMode()){
            gameMainManager.itemDlgModeOn();
        }
        // A reopen from closeItemDlg happens before the item leaves the queue, so the sound plays
        // for every queued part, the last included.
        if(dismantleItemNo.Count > 0){
            SoundController.Instance.PlaySE("itemgetsea");
        }
        roomItemManager.setRoomItem(_itemNo, true);
        if(Application.systemLanguage.ToString() == "Japanese"){
            // Index 0 is used for a Japanese system language, 1 for all others.
            itemNameStr.text = escapeItems.itemInfo[_itemNo].itemName[0];
            itemDlgCloseBtnText.text = "閉じる";
        }else{
            itemNameStr.text = escapeItems.itemInfo[_itemNo].itemName[1];
            itemDlgCloseBtnText.text = "CLOSE";
        }
        itemDlgCloseBtn.sprite = Resources.Load<Sprite>("UI/mainMenu/hintDlgBtn");

        this.gameObject.SetActive(true);

        // The guide counter moves one step at a time; steps 8 and 9 also need certain items, e.g.
        // 7 to 8 only while item 28 is shown.
        if(FlagManager.Instance.gimmickFlagNo[81] == 4){
            FlagManager.Instance.saveGimmickFlag(81, 5);
            gameMainManager.showPlayGuide(5);
        }
        if(FlagManager.Instance.gimmickFlagNo[81] == 7 && _itemNo == 28){
            FlagManager.Instance.saveGimmickFlag(81, 8);
            gameMainManager.showPlayGuide(8);
        }
        if(FlagManager.Instance.gimmickFlagNo[81] == 8 && _itemNo == 7 && FlagManager.Instance.gimmickFlagNo[13] > 0){
            FlagManager.Instance.saveGimmickFlag(81, 9);
            gameMainManager.showPlayGuide(9);
        }

        itemDialogCamera.SetActive(true);
    }

    public void closeItemDlg(){
        itemDialogCamera.SetActive(false);
        itemBoxesManager.closeItemDlg();
        roomItemManager.destroyItemObjOnDlg();

        this.gameObject.SetActive(false);

        itemDlgCloseBtn.sprite = null;
        Resources.UnloadUnusedAssets();
        // Each close shows the next queued part until the queue is empty.
        if(dismantleItemNo.Count > 0){
            openItemDlg(dismantleItemNo[0]);
            dismantleItemNo.RemoveAt(0);
        }

        // Checked after any reopen, so step 5 moves to 6 even if another dialog is now showing.
        if(FlagManager.Instance.gimmickFlagNo[81] == 5){
            FlagManager.Instance.saveGimmickFlag(81, 6);
            gameMainManager.showPlayGuide(6);
        }
    }

    public void addDismantleNo(int _itemNo){
        dismantleItemNo.Add(_itemNo);
    }

    public void clearDismantleNo(){
        dismantleItemNo.Clear();
    }

    public int returnItemGetItemNo(){
        return roomItemManager.returnItemObjOnDlg();
    }

    public void initialSetUp(){
        itemDialogCamera.SetActive(false);
    }
}
