/*
 * Asks the item manager to dismantle item 26 when ringPointClicked runs.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class RoomItem26DManager
	: MonoBehaviour {
	public ItemManager				itemManager;
	public void ringPointClicked() {
		itemManager.itemDismantle(26);
	}
}
