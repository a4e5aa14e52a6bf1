using UnityEngine;
using UnityEngine.EventSystems;

// 16_1 ItemDlgForObjAnim item11D

public class RoomItem11DManager
	: MonoBehaviour, IPointerClickHandler
{
	public ItemManager				itemManager;

	#region - IPointerClickHandler implementation

	// 09_3 リボルバー再結合
	// 16_1 ItemDlgForObjAnim item11D
	public void OnPointerClick (PointerEventData _eventData) {
		itemManager.itemCombine(25);
	}
	#endregion
}
