using UnityEngine;
using UnityEngine.EventSystems;

// 16_2 ItemDlgForObjAnim item23D + 前画面解像度AR対応

public class RoomItem23DManager
	: MonoBehaviour, IPointerClickHandler
{
	/// <summary>
	/// Holds the object carrying RoomItem28DManager, which handles the click.
	/// </summary>
	public GameObject 				roomItem28DManager;

	#region - IPointerClickHandler implementation

	// 09_2 配電箱蓋開閉
	// 16_2 ItemDlgForObjAnim item23D
	public void OnPointerClick (PointerEventData _eventData) {
		roomItem28DManager.GetComponent<RoomItem28DManager>().clickedResizedPanel1();
	}
	#endregion
}
