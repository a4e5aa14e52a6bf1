/*
 * Passes every click on this object to the item manager as combine request 25, the same id
 * RoomItem11DManager sends.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class RoomItem12DManager
	: MonoBehaviour, IPointerClickHandler
{
	public ItemManager				itemManager;

	#region - IPointerClickHandler implementation

	public void OnPointerClick (PointerEventData _eventData) {
		itemManager.itemCombine(25);		// 拡大鏡の土台 + 拡大鏡のレンズ
	}
	#endregion
}
