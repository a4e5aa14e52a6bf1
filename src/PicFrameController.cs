/*
 * Plays a picture scene for a chosen weather. setAnimInfo works out how far to turn the backdrop
 * pieces from the previous weather to the new one. Once any turn is done, pBgChanged drives the
 * waves and ship with a strength taken from the weather. The squid flag picks a
 * squid-and-failed-sail run; otherwise the ship sails normally while the treasure box and island
 * slide. setPicObjReset returns everything to its start pose.
 */
using UnityEngine;
using UnityEngine.UI;

public class PicFrameController : MonoBehaviour
{
	public GameObject[] pBg;
	public PikaController pIkaController;
	public PshipController pShipController;
	public PwaveController[] pWaveController;
	public pTreasureBoxController treasureBoxController;
	public PislandController pIslandController;
	private bool isIka;
	private bool isTboxOpen;
	private int wPow = -1;
	private int currentWeather;
	private float pBgRotateAngle;

	public void setAnimInfo(int _wVal, bool _isIka, bool _istBoxOpen){
		// wPow is the strength passed to the waves and the ship: weather 0 gives 1, weather 1
		// gives 3 and weather 2 gives 2.
		switch (_wVal) {
		case 0://きゃわかぜ（北）
			wPow = 1;
			// Stepping forward through 0, 1, 2, 0 turns the backdrop by +120 degrees, stepping
			// backward turns it by -120 and the same weather gives 0. A value outside 0 to 2
			// matches no case and keeps the previous wPow and angle.
			if (currentWeather == 0) {
				pBgRotateAngle = 0f;
			}else if (currentWeather == 1) {
				pBgRotateAngle = -120f;
			}else if (currentWeather == 2) {
				pBgRotateAngle = 120f;
			}
			break;
		case 1://にゃあらし(南）
			wPow = 3;
			if (currentWeather == 0) {
				pBgRotateAngle = 120f;
			}else if (currentWeather == 1) {
				pBgRotateAngle = 0f;
			}else if (currentWeather == 2) {
				pBgRotateAngle = -120f;
			}
			break;
		case 2://ぽろにあめ（東)
			wPow = 2;
			if (currentWeather == 0) {
				pBgRotateAngle = -120f;
			}else if (currentWeather == 1) {
				pBgRotateAngle = 120f;
			}else if (currentWeather == 2) {
				pBgRotateAngle = 0f;
			}
			break;
		}

		currentWeather = _wVal;
		isIka = _isIka;
		isTboxOpen = _istBoxOpen;
		// With no turn to wait for, the scene animates at once.
		if (pBgRotateAngle == 0f) {
			pBgChanged ();
		} else {
			changePbg ();
		}
	}

	private void changePbg(){
		// The loop stops one short so that pBg[4] gets the single tween carrying the callback.
		// With five entries, each piece turns once.
		for (int i = 0; i < pBg.Length - 1; i++) {
			iTween.RotateAdd (pBg [i], iTween.Hash ("x", pBgRotateAngle, "time", 1.5f, "easeType", iTween.EaseType.easeInOutQuad));
		}
		iTween.RotateAdd (pBg [4], iTween.Hash ("x", pBgRotateAngle, "time", 1.5f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "pBgChanged", "oncompletetarget", this.gameObject));
	}

	//背景も変える
	private void pBgChanged(){
		//波
		for (int i = 0; i < pWaveController.Length; i++) {
			pWaveController [i].setWeatherVal (wPow);
			pWaveController [i].waveAnim ();		
		}
		//船とかアイテム動き
		pShipController.setWeatherVal (wPow);
		if (isIka) {//烏賊のみ
			pIkaController.pIkaAnim ();
			pShipController.failSailAnim ();
		} else {//通常
			pShipController.normalSailAnim ();
			treasureBoxController.moveTbox (isTboxOpen);
			pIslandController.moveIsland ();
		}
	}

	//初期化
	public void setPicObjReset(){
		// wPow is left unchanged here, and the next setAnimInfo sets it again.
		currentWeather = 0;
		pBgRotateAngle = 0;
		pIkaController.ikaMoveDefPos ();
		for (int i = 0; i < pBg.Length; i++) {
			pBg [i].transform.localEulerAngles = new Vector3 (0f, 0f, 0f);
		}
		treasureBoxController.tBoxMoveToDefPos ();
		pIslandController.pIslandMoveToDefPos ();
		pShipController.shipMoveToDefPos ();
	}
}
