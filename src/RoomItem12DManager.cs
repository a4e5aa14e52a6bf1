using UnityEngine;
using UnityEngine.EventSystems;

// 16_1 ItemDlgForObjAnim 11D

public class RoomItem12DManager
	: MonoBehaviour, IPointerClickHandler
{
	public ItemManager				itemManager;

	#region - IPointerClickHandler implementation

	// 09_3 リボルバー再結合
	// 16_1 ItemDlgForObjAnim 11D
	public void OnPointerClick (PointerEventData _eventData) {
		itemManager.itemCombine(25);		// リボルバー本体 + シリンダー
	}
	#endregion
}
