/*
 * Relays a click on this object to clickedResizedPanel1 of the RoomItem28DManager component on the
 * assigned GameObject.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class RoomItem23DManager
	: MonoBehaviour, IPointerClickHandler
{
	public GameObject 				roomItem28DManager;

	#region - IPointerClickHandler implementation

	public void OnPointerClick (PointerEventData _eventData) {
		roomItem28DManager.GetComponent<RoomItem28DManager>().clickedResizedPanel1();
	}
	#endregion
}
