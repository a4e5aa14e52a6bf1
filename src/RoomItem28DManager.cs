/*
 * Runs a two-step lock. unlockItem28 saves flag 11 once, slides lockParts 0.01 to the left and
 * hides it when the slide ends. clickedResizedPanel1 dismantles item 28 only after that unlock.
 */
using UnityEngine;


public class RoomItem28DManager
	: MonoBehaviour {
	public ItemManager				itemManager;

	public GameObject				lockParts;
	public GameObject				resizedPanel1;
	public GameObject				deskFrame1;

	public void unlockItem28() {
		if (FlagManager.Instance.gimmickFlagNo[11] == 0) {
			FlagManager.Instance.saveGimmickFlag(11, 1);
			iTween.MoveBy(lockParts, iTween.Hash("x", -0.01f, "time", 0.5f, "easeType", iTween.EaseType.easeOutQuad, "oncomplete", "lockPartsAnimFinished", "oncompletetarget", gameObject));
		}
	}

	public void clickedResizedPanel1() {
		// Flag 12 makes the dismantle happen once; flag 11 must already be set by unlockItem28.
		if (FlagManager.Instance.gimmickFlagNo[12] == 0 && FlagManager.Instance.gimmickFlagNo[11] > 0) {
			FlagManager.Instance.saveGimmickFlag(12, 1);
			itemManager.itemDismantle(28);
		}
	}

	public void lockPartsAnimFinished() {
		lockParts.SetActive(false);
	}
}
