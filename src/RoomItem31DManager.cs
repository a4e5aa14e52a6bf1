using UnityEngine;
using UnityEngine.EventSystems;

// 16_7 ItemDlgForObjAnim item31D

public class RoomItem31DManager
	: MonoBehaviour, IPointerClickHandler {

	public ItemManager				itemManager;

	#region - IPointerClickHandler implementation

	// 13_2 額縁分離 16_7 ItemDlgForObjAnim item31D
	public void OnPointerClick (PointerEventData _eventData) {
		// Resets flag 15 before taking item 31 apart.
		FlagManager.Instance.saveGimmickFlag(15, 0);
		itemManager.itemDismantle(31);
	}
	#endregion
}
