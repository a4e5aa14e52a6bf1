/*
 * On click, resets gimmick flag 14 to 0 and has the item manager dismantle item 32.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class RoomItem32DManager
	: MonoBehaviour, IPointerClickHandler {

	public ItemManager				itemManager;

	#region - IPointerClickHandler implementation

	public void OnPointerClick (PointerEventData _eventData) {
			FlagManager.Instance.saveGimmickFlag(14, 0);
		itemManager.itemDismantle(32);
	}
	#endregion
}
