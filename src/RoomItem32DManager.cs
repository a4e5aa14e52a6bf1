using UnityEngine;
using UnityEngine.EventSystems;

// 16_8 ItemDlgForObjAnim item32D

public class RoomItem32DManager
	: MonoBehaviour, IPointerClickHandler {

	public ItemManager				itemManager;

	#region - IPointerClickHandler implementation

	// 13_3 配電箱分離
	// 16_8 ItemDlgForObjAnim item32D
	public void OnPointerClick (PointerEventData _eventData) {
			// Resets flag 14 before taking item 32 apart.
			FlagManager.Instance.saveGimmickFlag(14, 0);
		itemManager.itemDismantle(32);
	}
	#endregion
}
