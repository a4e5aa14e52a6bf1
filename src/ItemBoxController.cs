/*
 * Handles presses on one item box: a press switches dialog mode on, asks ItemBoxesManager whether
 * this box is now selected and swaps the frame sprite to match, and release switches dialog mode
 * off.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ItemBoxController : MonoBehaviour , IPointerDownHandler, IPointerClickHandler, IPointerUpHandler
{
    public GameMainManager gameMainManager;
    public ItemBoxesManager itemBoxesManager;
    public ItemBox.iBox i_box;
    public ItemBoxesManager itembox_root;
    public Image itemImage;
    public Image itemboxFrameImage;


    private void Awake()
    {
        // The frame image is always taken from this object's own Image, replacing any inspector
        // value.
        itemboxFrameImage = GetComponent<Image>();
    }

    public void OnPointerDown(PointerEventData _eventData) {
        gameMainManager.checkSelectedObj(true);
        gameMainManager.dlgModeOn();
        // The manager's answer decides the frame: true shows the selected frame, false the default
        // one.
        setItemframeImage(itemBoxesManager.setSelectedItemBoxNo(i_box.boxNo));
    }

    public void OnPointerUp(PointerEventData _eventData) {
        gameMainManager.dlgModeOff();
    }

    public void OnPointerClick (PointerEventData _eventData) {
    }

    public void setItemframeImage(bool _isSelected) {

        itemboxFrameImage.sprite = null;
        if (_isSelected) {
            itemboxFrameImage.sprite = Resources.Load<Sprite>("UI/ItemBox/itemFrameSelected");
        } else {
            itemboxFrameImage.sprite = Resources.Load<Sprite>("UI/ItemBox/itemFrameDef");
        }
    }

    public void removeItemBox(){
        // Destroys only the GameObject; ItemBoxesManager removes the list entry itself.
        Destroy(gameObject);
    }
}
