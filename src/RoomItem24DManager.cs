/*
 * Relays a click on this object to unlockItem28 of the RoomItem28DManager component on the
 * assigned GameObject.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class RoomItem24DManager
	: MonoBehaviour, IPointerClickHandler
{
	public GameObject 				roomItem28DManager;

	#region - IPointerClickHandler implementation

	public void OnPointerClick (PointerEventData _eventData) {
		roomItem28DManager.GetComponent<RoomItem28DManager>().unlockItem28();
	}
	#endregion
}
