/*
 * Forwards every click on this object to the item manager as combine request 25.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class RoomItem11DManager
	: MonoBehaviour, IPointerClickHandler
{
	public ItemManager				itemManager;

	#region - IPointerClickHandler implementation

	public void OnPointerClick (PointerEventData _eventData) {
		itemManager.itemCombine(25);
	}
	#endregion
}
