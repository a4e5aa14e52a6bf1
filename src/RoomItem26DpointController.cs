/*
 * Passes clicks on this point to RoomItem26DManager, but only after gimmick flag 69 is set; before
 * that, clicks do nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class RoomItem26DpointController
	: MonoBehaviour, IPointerClickHandler {

	public RoomItem26DManager	roomItem26;

	#region IPointerClickHandler implementation				
//シリンダー分解

	public void OnPointerClick (PointerEventData _eventData) {
		if (FlagManager.Instance.gimmickFlagNo[69] > 0) {
			roomItem26.ringPointClicked();
		}
	}
	#endregion
}
