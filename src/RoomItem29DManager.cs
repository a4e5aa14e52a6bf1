using UnityEngine;
using UnityEngine.EventSystems;

// 16_5 ItemDlgForObjAnim item29D

public class RoomItem29DManager
	: MonoBehaviour, IPointerClickHandler {

	public ItemManager			itemManager;

	#region - IPointerClickHandler implementation

	// 13_1 額縁分離 16_5 ItemDlgForObjAnim item29D
	public void OnPointerClick (PointerEventData _eventData) {
			// Resets flag 14 before taking item 29 apart.
			FlagManager.Instance.saveGimmickFlag(14, 0);
			itemManager.itemDismantle(29);
	}
	#endregion
}
