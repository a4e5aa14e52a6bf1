/*
 * On click, resets gimmick flag 15 to 0 and has the item manager dismantle item 31.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class RoomItem31DManager
	: MonoBehaviour, IPointerClickHandler {

	public ItemManager				itemManager;

	#region - IPointerClickHandler implementation

	public void OnPointerClick (PointerEventData _eventData) {
		FlagManager.Instance.saveGimmickFlag(15, 0);
		itemManager.itemDismantle(31);
	}
	#endregion
}
