/*
 * Keeps the list of item boxes and the two selection indices used for item use and combining.
 * Boxes are built from a prefab and renumbered so each boxNo equals its list index, and each add,
 * delete or item change saves the list through FlagManager.saveItemDataFlag. Taps from
 * ItemBoxController go through setSelectedItemBoxNo, which acts differently while the item dialog
 * is open: one box is the main selection, a second becomes the combine partner. openItemDlg and
 * closeItemDlg flip the open flag and GameMainManager's modes, and the return and check methods
 * let other objects read the selected pair.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemBoxesManager : MonoBehaviour
{
    public GameMainManager gameMainManager;
    public ItemDialogManager itemDialogManager;
    public EscapeItems escapeItems;
    /// <summary>
    /// Index into itemboxes of the main selected box, -1 for none.
    /// </summary>
    [SerializeField] int selectedItemBoxNo;
    /// <summary>
    /// Index of the combine partner box, -1 for none; setSelectedItemBoxNo sets it only while a
    /// main box is selected.
    /// </summary>
    [SerializeField] int selectedCombineItemBoxNo;

    bool isItemDialogOpen;

    List<ItemBoxController> itemboxes = new List<ItemBoxController>();

    public void InitialSetUp() {
        selectedItemBoxNo = -1;
        selectedCombineItemBoxNo = -1;
        isItemDialogOpen = false;
        escapeItems.initialSetUp();
        FlagManager.Instance.loadItemDataFlag();
    }

    /// <summary>
    /// True means the tapped box should show the selected frame. With the dialog closed, tapping
    /// the selected box again opens its item dialog and tapping another moves the selection.
    /// Example: selection -1, tap box 2 selects 2; tap 2 again opens the dialog for its item.
    /// </summary>
    public bool setSelectedItemBoxNo(int _boxNo) {
        if (isItemDialogOpen) {
            // Tapping the current partner again cancels it, e.g. main 1 and partner 3, tap 3 gives
            // partner -1 and the default frame.
            if (selectedItemBoxNo != -1 && selectedCombineItemBoxNo == _boxNo) {
                selectedCombineItemBoxNo = -1;
                return false;
            } else if(selectedItemBoxNo != -1 && selectedItemBoxNo != _boxNo){
                if(selectedCombineItemBoxNo == -1){
                    selectedCombineItemBoxNo = _boxNo;
                    // Play guide step 9 advances to 10 the first time a partner is picked.
                    if(FlagManager.Instance.gimmickFlagNo[81] == 9){
                        FlagManager.Instance.saveGimmickFlag(81, 10);
                        gameMainManager.showPlayGuide(10);
                    }
                }else if(selectedCombineItemBoxNo != -1 && selectedCombineItemBoxNo != _boxNo){
                    // Only one partner at a time: the old one's frame is reset before its index is
                    // replaced.
                    itemboxes[selectedCombineItemBoxNo].setItemframeImage(false);
                    selectedCombineItemBoxNo = _boxNo;
                    if(FlagManager.Instance.gimmickFlagNo[81] == 9){
                        FlagManager.Instance.saveGimmickFlag(81, 10);
                        gameMainManager.showPlayGuide(10);
                    }
                }
            }else if(selectedItemBoxNo == -1){
                // With no main selection while the dialog is open, a box can only become main if
                // it holds the item the dialog currently shows.
                if(itemDialogManager.returnItemGetItemNo() == itemboxes[_boxNo].i_box.itemNo){
                    selectedItemBoxNo = _boxNo;
                }else{
                    return false;
                }
            }else if(selectedItemBoxNo == _boxNo){
                // Tapping the main box again drops any partner but keeps the main box framed.
                if(selectedCombineItemBoxNo != -1){
                    itemboxes[selectedCombineItemBoxNo].setItemframeImage(false);
                    selectedCombineItemBoxNo = -1;
                }
            }else{
                return false;
            }
        } else {
            // ダイアログが開かれていない場合
            if(selectedItemBoxNo == _boxNo){
                openItemDlg(itemboxes[_boxNo].i_box.itemNo);
            } else if(selectedItemBoxNo != -1 && selectedItemBoxNo != _boxNo){
                itemboxes[selectedItemBoxNo].setItemframeImage(false);
                selectedItemBoxNo = _boxNo;
            }else if(selectedItemBoxNo == -1){
                selectedItemBoxNo = _boxNo;
            }else{
                return false;
            }
        }
        return true;
    }

    public void openItemDlg(int _itemNo){
        Debug.Log("open item DLG. item : " + _itemNo);
        isItemDialogOpen = true;
        gameMainManager.itemDlgModeOn();
        itemDialogManager.openItemDlg(_itemNo);
    }

    public void closeItemDlg(){
        Debug.Log("close item DLG");
        isItemDialogOpen = false;
        // Closing drops the partner and its frame, but the main selection stays.
        if(selectedCombineItemBoxNo > -1){
            itemboxes[selectedCombineItemBoxNo].setItemframeImage(false);
            selectedCombineItemBoxNo = -1;
        }
        if(gameMainManager.checkDlgObjFixedMode()){
            gameMainManager.dlgObjFixedOff();
        }
        if(gameMainManager.checkObjAnimationMode()){
            gameMainManager.objAnimationOff();
        }
        gameMainManager.itemDlgModeOff();

    }

    public bool checkItemDialogOpen(){
        return isItemDialogOpen;
    }

    public void setItemData(int[] _itemboxNo, int[] _itemData, int[] _itemImgData){
        // Only the three lengths are checked; boxes are appended in array order and the values in
        // _itemboxNo are not read, since numbering comes from sortItemboxNo. Example: lengths 3, 3
        // and 2 log an error and add nothing.
        if(_itemboxNo.Length == _itemData.Length && _itemboxNo.Length == _itemImgData.Length){
            for(int i = 0; i < _itemboxNo.Length; i++){
                addItemBox(_itemData[i], _itemImgData[i]);
            }
        }else{
            Debug.Log("itembox data error");
        }
    }

	public void addItemBox(int _itemNo, int _itemImg) {
        // Each box is a new instance of the Resources prefab, parented below keeping its local
        // layout.
        GameObject clone = Instantiate((GameObject)Resources.Load("UI/ItemBox/Button-ItemBox"));
        ItemBoxController itemBox	= clone.GetComponent<ItemBoxController>();

		itemboxes.Add(itemBox);
		
		// Set to the new count here, one higher than its index; sortItemboxNo below rewrites it,
		// e.g. the first box gets 1, then 0.
		itemBox.i_box.boxNo = itemboxes.Count;
        itemBox.i_box.itemNo = _itemNo;
        itemBox.i_box.itemImg = _itemImg;
        itemBox.itembox_root = this;
        itemBox.transform.SetParent(this.transform, false);
        itemBox.gameMainManager = gameMainManager;
        itemBox.itemBoxesManager = this;
        itemBox.setItemframeImage(false);

        // Item 7's image depends on gimmick flags 14 and 15, the same pair RoomItem7DManager
        // reads; each handled pair loads its own sprite, and both 0 uses the item's table image.
        if(_itemNo == 7){
            if(FlagManager.Instance.gimmickFlagNo[14] == 0 && FlagManager.Instance.gimmickFlagNo[15] == 0){
                itemBox.itemImage.sprite = Resources.Load<Sprite>(escapeItems.itemInfo[_itemNo].itemImgBox);
            }else if(FlagManager.Instance.gimmickFlagNo[14] == 1 && FlagManager.Instance.gimmickFlagNo[15] == 0){
                itemBox.itemImage.sprite = Resources.Load<Sprite>("UI/ItemBoxImages/item29");
            }else if(FlagManager.Instance.gimmickFlagNo[14] == 2 && FlagManager.Instance.gimmickFlagNo[15] == 0){
                itemBox.itemImage.sprite = Resources.Load<Sprite>("UI/ItemBoxImages/item31");
            }else if(FlagManager.Instance.gimmickFlagNo[14] == 0 && FlagManager.Instance.gimmickFlagNo[15] == 1){
                itemBox.itemImage.sprite = Resources.Load<Sprite>("UI/ItemBoxImages/item33");
            }else if(FlagManager.Instance.gimmickFlagNo[14] == 0 && FlagManager.Instance.gimmickFlagNo[15] == 2){
                itemBox.itemImage.sprite = Resources.Load<Sprite>("UI/ItemBoxImages/item32");
            }else if(FlagManager.Instance.gimmickFlagNo[14] == 1 && FlagManager.Instance.gimmickFlagNo[15] == 2){
                itemBox.itemImage.sprite = Resources.Load<Sprite>("UI/ItemBoxImages/item30");
            }
        }else{
            itemBox.itemImage.sprite = Resources.Load<Sprite>(escapeItems.itemInfo[_itemNo].itemImgBox);
        }

        // Renumbering also saves the whole list, so each added box is stored at once.
        sortItemboxNo();
    }

    public void deleteItemBox(int _itemNo) {
        Debug.Log("deleteItemBox called");
        int deleteNo = -1;
        // The loop runs to the end, so with duplicate item numbers the last matching box is
        // removed.
        for(int i = 0; i < itemboxes.Count; i++){
            if(itemboxes[i].i_box.itemNo == _itemNo){
                deleteNo = i;
            }
        }
        
        if(deleteNo != -1){
            // The controller's image reference is cleared before UnloadUnusedAssets, then the
            // object is destroyed and the entry removed, shifting later indices down by one.
            itemboxes[deleteNo].itemImage = null;
            Resources.UnloadUnusedAssets();
            itemboxes[deleteNo].removeItemBox();
            itemboxes.RemoveAt(deleteNo);
        }

        // Renumbering and the selection reset run even when no box matched.
        sortItemboxNo();
        selectedItemBoxNo = -1;
    }

    public void changeItemNo(int _itemNo, int _newItemNo){
        int changeNo = -1;
        // As in deleteItemBox the last matching box is changed; its sprite becomes a fixed image
        // and the list is saved whether or not a match was found.
        for(int i = 0; i < itemboxes.Count; i++){
            if(itemboxes[i].i_box.itemNo == _itemNo){
                changeNo = i;
            }
        }

        if(changeNo != -1){
            itemboxes[changeNo].i_box.itemNo = _newItemNo;
            itemboxes[changeNo].itemImage.sprite = Resources.Load<Sprite>("UI/ItemBoxImages/item27");
        }

        FlagManager.Instance.saveItemDataFlag(itemboxes);
    }

    /// <summary>
    /// Keeps boxNo equal to the list index, which setSelectedItemBoxNo and the selection fields
    /// rely on when indexing itemboxes.
    /// </summary>
    private void sortItemboxNo() {
        for (int i = 0; i < itemboxes.Count; i++) {
            itemboxes[i].i_box.boxNo = i;
        }
        FlagManager.Instance.saveItemDataFlag(itemboxes);
    }

    public int returnSelectedItemNo(){
        Debug.Log("returnSelectedItemNo called");
        if(itemboxes.Count > 0 && selectedItemBoxNo != -1){
            return itemboxes[selectedItemBoxNo].i_box.itemNo;
        }else{
            return -1;
        }
    }

    public int returnSelectedCombineItemNo(){
        // Needs at least two boxes, since the partner is always a different box from the main one.
        if(itemboxes.Count > 1 && selectedCombineItemBoxNo != -1){
            return itemboxes[selectedCombineItemBoxNo].i_box.itemNo;
        }else{
            return -1;
        }
    }

    public bool getDismantleItemNo(int _itemNo){
        Debug.Log("at ItemBoxesManager getDismantleItemNo : " + _itemNo);
        Debug.Log("DismantleItemNo length : " + escapeItems.itemInfo[_itemNo].dismantleResult.Length);
        // False for items with no dismantle results. Otherwise each result is queued in
        // ItemDialogManager and given a new box with image 0; e.g. results {8, 9} append two boxes
        // and queue 8 then 9.
        if(escapeItems.itemInfo[_itemNo].dismantleResult.Length == 0){
            return false;
        }else{
            selectedCombineItemBoxNo = -1;
            for(int i = 0; i < escapeItems.itemInfo[_itemNo].dismantleResult.Length; i++){
                itemDialogManager.addDismantleNo(escapeItems.itemInfo[_itemNo].dismantleResult[i]);
                addItemBox(escapeItems.itemInfo[_itemNo].dismantleResult[i], 0);
            }
            
            return true;
        }
    }

    public void clearItemboxSelect(){
        if(selectedItemBoxNo != -1){
            itemboxes[selectedItemBoxNo].setItemframeImage(false);
        }
        if(selectedCombineItemBoxNo != -1){
            itemboxes[selectedCombineItemBoxNo].setItemframeImage(false);
        }
        selectedItemBoxNo = -1;
        selectedCombineItemBoxNo = -1;
    }

    public bool checkCombineData(){
        int itemNo = returnSelectedItemNo();
        int combineItemNo = returnSelectedCombineItemNo();
        if(itemNo != -1 && combineItemNo != -1){
            // Only the main item's combineData is searched, so main 7 with partner 8 matches only
            // if 8 is listed under item 7.
            for(int i = 0; i < escapeItems.itemInfo[itemNo].combineData.Length; i++){
                if(escapeItems.itemInfo[itemNo].combineData[i] == combineItemNo){
                    return true;
                }
            }
        }
        return false;
    }

    public void setItemBoxSelect(int _itemNo){
        if(itemboxes.Count != 0){
            for(int i = 0; i < itemboxes.Count; i++){
                if(itemboxes[i].i_box.itemNo == _itemNo){
                    // The first box holding _itemNo becomes main and is framed; boxNo works as the
                    // index because sortItemboxNo keeps them equal.
                    selectedItemBoxNo = itemboxes[i].i_box.boxNo;
                    itemboxes[i].setItemframeImage(true);
                    break;
                }
            }
        }
    }
}
