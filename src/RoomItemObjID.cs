using UnityEngine;

/// <summary>
/// The id under which RoomItemManager and RoomObjManager know a placed prefab.
/// </summary>
public class RoomItemObjID : MonoBehaviour {

	public int roomObjId;
}
