/*
 * Wall plate that starts in its removed pose when flag 48 is set. When openWalljBox is called, it
 * turns +190 on x and +14 on z, then -10 on x, for a net +180 x and +14 z.
 */
using UnityEngine;

public class WallJplateController : MonoBehaviour {

	void Start () {
		if(FlagManager.Instance.gimmickFlagNo[48]>0){
			transform.localEulerAngles = new Vector3(97f,-90f,-90f);
		}
	}

	// 壁板を取るパフォーマンス
	public void openWalljBox(){
		iTween.RotateAdd(gameObject, iTween.Hash("x", 190f, "z", 14f, "time", 0.5f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "plateRotateFinished", "oncompletetarget", gameObject));		
	}
	
	// プレート回す終了後のデリゲート
	private void plateRotateFinished(){
		iTween.RotateAdd(gameObject, iTween.Hash("x", -10f, "time", 0.5f, "easeType", iTween.EaseType.easeInOutQuad));		
	}
}
