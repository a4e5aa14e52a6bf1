using UnityEngine;
using UnityEngine.EventSystems;

// 16_9 ItemDlgForObjAnim item33D

public class RoomItem33DManager
	: MonoBehaviour, IPointerClickHandler {

	public ItemManager			itemManager;

	#region - IPointerClickHandler implementation

	// 13_4 大きい額縁分離
	// 16_9 ItemDlgForObjAnim item33D
	public void OnPointerClick (PointerEventData _eventData) {
		// Resets flag 15 before taking item 33 apart.
		FlagManager.Instance.saveGimmickFlag(15, 0);
		itemManager.itemDismantle(33);
	}
	#endregion
}
