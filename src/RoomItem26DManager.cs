using UnityEngine;
using UnityEngine.EventSystems;

// 16_6 ItemDlgForObjAnim item26D リングポイントの解像度AR対応

public class RoomItem26DManager
	: MonoBehaviour {
	public ItemManager				itemManager;
	/// <summary>
	/// Takes apart item 26.
	/// </summary>
	public void ringPointClicked() {
		itemManager.itemDismantle(26);
	}
}
