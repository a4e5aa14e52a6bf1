using UnityEngine;
using UnityEngine.EventSystems;

// 16_4 ItemDlgForObjAnim item24D

public class RoomItem24DManager
	: MonoBehaviour, IPointerClickHandler
{
	public GameObject 				roomItem28DManager;

	#region - IPointerClickHandler implementation

	// 10_3 配電箱用ロックカバー脱着
	// 16_3 ItemDlgForObjAnim item24D + 前画面解像度AR対応
	public void OnPointerClick (PointerEventData _eventData) {
		roomItem28DManager.GetComponent<RoomItem28DManager>().unlockItem28();
	}
	#endregion
}
