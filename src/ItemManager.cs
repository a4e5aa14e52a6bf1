/*
 * Carries out item actions for scene objects: picking up, using, dismantling and combining. It
 * calls ItemBoxesManager for the inventory and ItemDialogManager for the dialog. Pressing this
 * component's UI element puts GameMainManager into dialog mode until release, which blocks input
 * gated by checkGameStatus in the meantime.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ItemManager : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

    public ItemBoxesManager itemBoxesManager;
    public GameMainManager gameMainManager;
    public ItemDialogManager itemDialogManager;

    public void OnPointerDown(PointerEventData _eventData)
    {
        gameMainManager.dlgModeOn();
    }

    public void OnPointerUp(PointerEventData _eventData)
    {
        gameMainManager.dlgModeOff();
    }

    public void itemGet(int _itemNo)
    {
        Debug.Log("itemGet itemNo : " + _itemNo);
        // Clears any selection before adding the item, then opens the item dialog for the new
        // item.
        this.itemBoxesManager.clearItemboxSelect();
        this.itemBoxesManager.addItemBox(_itemNo, 0);
        this.itemBoxesManager.openItemDlg(_itemNo);

        SoundController.Instance.PlaySE("itemgetsea");

        if (_itemNo == 5)
        {
            Debug.Log("item5 get called");
        }
    }
    /// <summary>
    /// 同じ番号のアイテムを選択するとtrueを返すよ♡
    /// </summary>
    /// <param name="_itemNo">Item no.</param>
    public bool itemUse( int _itemNo )
    {
        Debug.Log("itemUse called");
        // On a match the item is also removed from its box; on a mismatch nothing changes.
        if (_itemNo == this.itemBoxesManager.returnSelectedItemNo())
        {
            Debug.Log("itemUse itemNo : " + _itemNo);
            this.itemBoxesManager.deleteItemBox(_itemNo);
            return true;
        }
        return false;
    }
    public bool itemDismantle( int _useItemNo )
    {
        this.itemDialogManager.clearDismantleNo();
        // Dismantling proceeds only if ItemBoxesManager reports a dismantle result for the item
        // and no combine partner is selected (-1).
        if(this.itemBoxesManager.getDismantleItemNo(_useItemNo) && this.itemBoxesManager.returnSelectedCombineItemNo() == -1)
        {
            this.itemBoxesManager.deleteItemBox(_useItemNo);
            itemDialogManager.closeItemDlg();
            return true;
        }
        return false;
    }
    public bool itemDismantleSpecify( int _useItemNo, int _resultNo1, int _resultNo2)
    {
        // Replaces the item with the two given results, recording both in the dialog's dismantle
        // list before the boxes change.
        this.itemDialogManager.clearDismantleNo();
        this.itemDialogManager.addDismantleNo(_resultNo1);
        this.itemDialogManager.addDismantleNo(_resultNo2);
        this.itemBoxesManager.deleteItemBox(_useItemNo);
        this.itemBoxesManager.addItemBox(_resultNo1, 0);
        this.itemBoxesManager.addItemBox(_resultNo2, 0);
        itemDialogManager.closeItemDlg();
        return false;
    }
    public bool itemCombine( int _resultItemNo)
    {
        // Both numbers are read before any deletion, so the two deletes below use the selection as
        // it stood on entry.
        var tempSelectedItemNo = this.itemBoxesManager.returnSelectedItemNo();
        var tempSelectedCombineItemNo = this.itemBoxesManager.returnSelectedCombineItemNo();

        if (this.itemBoxesManager.checkCombineData())
        {
            itemDialogManager.closeItemDlg();
            this.itemBoxesManager.deleteItemBox(tempSelectedItemNo);
            this.itemBoxesManager.deleteItemBox(tempSelectedCombineItemNo);
            // itemGet clears the selection, so the result item is selected again afterwards.
            itemGet(_resultItemNo);
            this.itemBoxesManager.setItemBoxSelect(_resultItemNo);
            return true;
        }
        return false;

    }

    public bool checkSelectedItemNo( int _itemNo )
    {
        if(this.itemBoxesManager.returnSelectedItemNo() == _itemNo)
        {
            return true;
        }
        return false;
    }



}
