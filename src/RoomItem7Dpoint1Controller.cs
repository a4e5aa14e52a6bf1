/*
 * Forwards a click on point 1 to the RoomItem7DManager on roomItem7, looked up on every click.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class RoomItem7Dpoint1Controller : MonoBehaviour, IPointerClickHandler
{
    public GameObject roomItem7;

    public void OnPointerClick (PointerEventData _eventData) {
        roomItem7.GetComponent<RoomItem7DManager>().frame1Point1Clicked();
    }
}
