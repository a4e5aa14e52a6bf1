/*
 * Dial button that, once the game status check passes and flag 54 is still 0, hands its telBtnID
 * to TelephoneManager as the next digit; after flag 54 is set, clicks add nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TelephoneBtnController : MonoBehaviour , IPointerDownHandler, IPointerClickHandler {

	public GameMainManager gameMainManager;
	public TelephoneManager telephoneManager;

	public bool isSwipable = false;

	public int telBtnID;

	// ポインタが下がった時0
	public void OnPointerDown (PointerEventData _eventData) {
		gameMainManager.checkSelectedObj(isSwipable);
	}
	
	// ポインタクリック時
	public void OnPointerClick (PointerEventData _eventData)  {
		if(gameMainManager.checkGameStatus() && FlagManager.Instance.gimmickFlagNo[54]==0){
			// 取得数値を入れる
			telephoneManager.setTelephoneBtnVal(telBtnID);
		}
	}
}
