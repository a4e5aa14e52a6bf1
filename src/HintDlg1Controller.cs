/*
 * Shows a dialog that offers a hint in exchange for watching an ad, and handles interstitial ad
 * callbacks from the Chartboost SDK. openDlg1 fills the texts and sprites through initialSetUp and
 * then activates the object, so OnEnable subscribes the callbacks. OnDisable removes them each
 * time the object is deactivated. Declining goes through closeDlg1 and accepting through
 * watchVideo1. Both paths release the loaded sprites and report back to hintDlgManager; accepting
 * also passes on the stored flag number and requests an interstitial.
 */
using UnityEngine;
using UnityEngine.UI;


public class HintDlg1Controller : MonoBehaviour {
	public HintDlgManager hintDlgManager;

	public Text textDlg;
	public Text textWatch;
	public Text textDontwatch;

	private Sprite dlg1BgImg;
	private Sprite dlg1BtnBgImg;

	public Image dlg1Bg;
	public Image btnDlg1Yes;
	public Image btnDlg1No;

	/// <summary>
	/// Hint number from the most recent setup, handed to hintDlgManager.updateHintStatus when the
	/// offer is accepted.
	/// </summary>
	private int flagNo;

	/// <summary>
	/// Only assigned here within this class, so shouldDisplayInterstitial answers true.
	/// </summary>
	private bool showInterstitial = true;

	void OnEnable() {
		SetupDelegates();
	}

	// Use this for initialization
	void Start () {	
	}

	/// <summary>
	/// Each += here has a matching -= in OnDisable, so reopening the dialog does not register any
	/// handler twice.
	/// </summary>
	void SetupDelegates() {
		ChartboostSDK.Chartboost.didInitialize += didInitialize;
		ChartboostSDK.Chartboost.didFailToLoadInterstitial += didFailToLoadInterstitial;
		ChartboostSDK.Chartboost.didDismissInterstitial += didDismissInterstitial;
		ChartboostSDK.Chartboost.didCloseInterstitial += didCloseInterstitial;
		ChartboostSDK.Chartboost.shouldDisplayInterstitial += shouldDisplayInterstitial;
		ChartboostSDK.Chartboost.didDisplayInterstitial += didDisplayInterstitial;
		ChartboostSDK.Chartboost.didFailToRecordClick += didFailToRecordClick;
	}

	/// <summary>
	/// _langNo 0 selects Japanese text and any other value selects English. _flagNo is kept so that
	/// accepting the offer can report which hint was taken.
	/// </summary>
	public void initialSetUp(int _langNo, int _flagNo){
		flagNo = _flagNo;

		// The sprites are kept in fields so that both close paths can unload these exact assets.
		dlg1BgImg = Resources.Load<Sprite> ("UI/hintDlg/hintDlgBG");
		dlg1BtnBgImg = Resources.Load<Sprite> ("UI/mainMenu/hintDlgBtn");

		dlg1Bg.sprite = dlg1BgImg;
		btnDlg1Yes.sprite = dlg1BtnBgImg;
		btnDlg1No.sprite = dlg1BtnBgImg;

		if (_langNo == 0) {
			textDlg.text = "動画を見てヒントを\n入手しますか？";
			textWatch.text = "見る";
			textDontwatch.text = "やめておく";
		} else {
			textDlg.text = "Watch a short video and get free hint?";
			textWatch.text = "Yes";
			textDontwatch.text = "No thanks";
		}
	}

	public void openDlg1(int _langNo, int _flagNo){
		// Setup runs before activation, so the texts and sprites are already in place when the
		// object becomes visible.
		initialSetUp (_langNo, _flagNo);
		this.gameObject.SetActive (true);
	}

	public void closeDlg1(){
		this.gameObject.SetActive (false);
		// References are cleared before unloading so that no Image still points at a released
		// sprite.
		dlg1Bg.sprite = null;
		btnDlg1Yes.sprite = null;
		btnDlg1No.sprite = null;

		Resources.UnloadAsset (dlg1BgImg);
		Resources.UnloadAsset (dlg1BtnBgImg);
		Resources.UnloadUnusedAssets ();
		hintDlgManager.closeHintDlg ();
	}

	public void watchVideo1(){
		this.gameObject.SetActive (false);
		// The hint status is updated before the ad is requested and does not depend on whether an
		// interstitial appears.
		hintDlgManager.updateHintStatus (flagNo);
		dlg1Bg.sprite = null;
		btnDlg1Yes.sprite = null;
		btnDlg1No.sprite = null;

		Resources.UnloadAsset (dlg1BgImg);
		Resources.UnloadAsset (dlg1BtnBgImg);
		Resources.UnloadUnusedAssets ();

		ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
		hintDlgManager.showHintDlg();
	}

	void OnDisable() {
		ChartboostSDK.Chartboost.didInitialize -= didInitialize;
		ChartboostSDK.Chartboost.didFailToLoadInterstitial -= didFailToLoadInterstitial;
		ChartboostSDK.Chartboost.didDismissInterstitial -= didDismissInterstitial;
		ChartboostSDK.Chartboost.didCloseInterstitial -= didCloseInterstitial;
		ChartboostSDK.Chartboost.shouldDisplayInterstitial -= shouldDisplayInterstitial;
		ChartboostSDK.Chartboost.didDisplayInterstitial -= didDisplayInterstitial;
		ChartboostSDK.Chartboost.didFailToRecordClick -= didFailToRecordClick;
	}


	void didInitialize(bool status) {
	}

	void didFailToLoadInterstitial(ChartboostSDK.CBLocation location, ChartboostSDK.CBImpressionError error) {
	}

	void didDismissInterstitial(ChartboostSDK.CBLocation location) {
		Debug.Log("didDismissInterstitial");
	}

	void didCloseInterstitial(ChartboostSDK.CBLocation location) {
		Debug.Log("didCloseInterstitial");
	}

	void didClickInterstitial(ChartboostSDK.CBLocation location) {
	}

	void didCacheInterstitial(ChartboostSDK.CBLocation location) {
	}

	bool shouldDisplayInterstitial(ChartboostSDK.CBLocation location) {
		return showInterstitial;
	}

	void didDisplayInterstitial(ChartboostSDK.CBLocation location) {
		Debug.Log("didDisplayInterstitial");
	}

	void didFailToRecordClick(ChartboostSDK.CBLocation location, ChartboostSDK.CBClickError error) {
	}

	void willDisplayVideo(ChartboostSDK.CBLocation location) {
		Debug.Log("willDisplayVideo");
	}

}
