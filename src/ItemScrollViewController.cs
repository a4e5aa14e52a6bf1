/*
 * Keeps GameMainManager's dialog mode on for as long as the item scroll view is pressed, switching
 * it off on release.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ItemScrollViewController : MonoBehaviour , IPointerDownHandler, IPointerUpHandler
{
    public GameMainManager gameMainManager;

    public void OnPointerDown(PointerEventData _eventData) {
        gameMainManager.dlgModeOn();
    }

    public void OnPointerUp(PointerEventData _eventData) {
        gameMainManager.dlgModeOff();
    }
}
