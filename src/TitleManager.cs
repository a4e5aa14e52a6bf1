/*
 * Runs the title screen as a chain of iTween alpha fades, each oncomplete callback starting the
 * next step. Start fades a black cover out before enabling the buttons. Start and New Game both
 * fade the title image, then the logo; then a stored IS_FIRST_BOOT above zero loads gameMain at
 * once, while zero fades the black background out and reveals moveGsBtn, which fades it back in
 * and loads gameMain. New Game asks through a localized dialog and deletes all PlayerPrefs first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TitleManager : MonoBehaviour {

	public GameObject blackBgObj;	
	public GameObject blackBg2Obj;
	public GameObject titleLogoObj;
	public GameObject titleImgObj;
	public GameObject startBtnObj;
	public GameObject newgameBtnObj;
	public GameObject moveGsBtnObj;
	public GameObject newGameDlg;
	public GameObject lineBtnObj;
	public GameObject TwitterBtnObj;
	public Image blackBgImg;
	public Image blackBgImg2;
	public Image titleLogoImg;
	public Image titleImg;
	public Button startBtn;
	public Button newgameBtn;
	public Button moveGsBtn;
	public Button lineBtn;
	public Button twitterBtn;
	public Text ngDlgText;
	public Text ngDlgYes;
	public Text ngDlgNo;
	public GameObject letter1;
	public AudioSource audioSE;
	public AudioClip btnSE;
	/// <summary>
	/// Copy of IS_FIRST_BOOT, 0 when absent; newGameStart zeroes it so the reveal path runs after a
	/// wipe.
	/// </summary>
	int isFirstBoot;


	void Start () {
		isFirstBoot = PlayerPrefs.GetInt ("IS_FIRST_BOOT", 0);
		moveGsBtn.enabled = false;
		moveGsBtnObj.SetActive (false);
		newGameDlg.SetActive (false);
		// Buttons are disabled, not hidden, so they ignore clicks during the fade until
		// opBlackBgAnimFinish.
		startBtn.enabled = false;
		newgameBtn.enabled = false;
		lineBtn.enabled = false;
		twitterBtn.enabled = false;
		// Tweens 1 to 0 over 2 s; iTween passes each value to changeBlackBg2Alpha and then calls
		// opBlackBgAnimFinish, both found by name on this object.
		iTween.ValueTo (blackBg2Obj, iTween.Hash (
							"from", 1f,
						    "to", 0f,
						    "time", 2f,
						    "onupdate", "changeBlackBg2Alpha",
							"onupdatetarget", 	this.gameObject,
							"oncomplete",		"opBlackBgAnimFinish",
							"oncompletetarget", this.gameObject
							) );
	}
	
	void changeBlackBg2Alpha (float _val) {
		blackBgImg2.color = new Color (0f, 0f, 0f, _val);
	}

	void opBlackBgAnimFinish () {
		blackBg2Obj.SetActive (false);
		startBtn.enabled = true;
		newgameBtn.enabled = true;
		lineBtn.enabled = true;
		twitterBtn.enabled = true;
	}

	public void gameStart () {
		audioSE.clip = btnSE;
		audioSE.Play ();
		startBtn.enabled = false;
		newgameBtn.enabled = false;
		lineBtn.enabled = false;
		twitterBtn.enabled = false;
		startBtnObj.SetActive (false);
		newgameBtnObj.SetActive (false);
		lineBtnObj.SetActive (false);
		TwitterBtnObj.SetActive (false);
		startTitleAnim ();
	}

	/// <summary>
	/// Timing: image fade 2 s, logo fade 2 s, then gameMain loads at 4 s, or the black fade ends at
	/// 6 s and moveGsBtn appears.
	/// </summary>
	void startTitleAnim () {
		iTween.ValueTo (titleImgObj, iTween.Hash (
			"from", 1f,
			"to", 0f,
			"time", 2f,
			"onupdate", "changeTitleImgAlpha",
			"onupdatetarget", 	this.gameObject,
			"oncomplete",		"titleImgAnimFinish",
			"oncompletetarget", this.gameObject
		) );
	}

	void changeTitleImgAlpha (float _val) {
		titleImg.color = new Color (1f, 1f, 1f, _val);
	}

	void titleImgAnimFinish () {
		iTween.ValueTo (titleLogoObj, iTween.Hash (
			"from", 1f,
			"to", 0f,
			"time", 2f,
			"onupdate", "changeTitleLogoImgAlpha",
			"onupdatetarget", 	this.gameObject,
			"oncomplete",		"titleLogoAnimFinish",
			"oncompletetarget", this.gameObject
		) );
	}

	void changeTitleLogoImgAlpha (float _val) {
		titleLogoImg.color = new Color (1f, 1f, 1f, _val);
	}

	void titleLogoAnimFinish () {
		// Any value above zero skips the reveal and the moveGsBtn step.
		if (isFirstBoot > 0) {
			blackBgAnimFinish2 ();
		} else {
			iTween.ValueTo (blackBgObj, iTween.Hash (
									"from", 1f,
									"to", 0f,
									"time", 2f,
									"onupdate", "changeBlackBgAlpha",
									"onupdatetarget", 	this.gameObject,
									"oncomplete",		"blackBgAnimFinish",
									"oncompletetarget", this.gameObject
								) );
		}
	}

	void changeBlackBgAlpha (float _val) {
		blackBgImg.color = new Color (0f, 0f, 0f, _val);
	}

	void blackBgAnimFinish () {
		moveGsBtnObj.SetActive (true);

		moveGsBtn.enabled = true;
	}

	public void moveToGameMain () {
		moveGsBtn.enabled = false;
		moveGsBtnObj.SetActive (false);
		// Fades the black background back to opaque over 2 s before loading gameMain.
		iTween.ValueTo (blackBgObj, iTween.Hash (
			"from", 0f,
			"to", 1f,
			"time", 2f,
			"onupdate", "changeBlackBgAlpha",
			"onupdatetarget", 	this.gameObject,
			"oncomplete",		"blackBgAnimFinish2",
			"oncompletetarget", this.gameObject
		) );
	}

	void blackBgAnimFinish2 () {
		SceneManager.LoadScene ("gameMain");
	}

	/// <summary>
	/// Title buttons stay disabled while the dialog is open; closeNewGameDlg re-enables them.
	/// </summary>
	public void openNewGameDlg () {
		audioSE.clip = btnSE;
		audioSE.Play ();
		startBtn.enabled = false;
		newgameBtn.enabled = false;
		lineBtn.enabled = false;
		twitterBtn.enabled = false;
		string lang = Application.systemLanguage.ToString();
		if (lang == "Japanese") {
			ngDlgText.text = "データを初期化しますか？";
			ngDlgYes.text = "はい";
			ngDlgNo.text = "いいえ";
		} else {
			ngDlgText.text = "Delete save data?";
			ngDlgYes.text = "Yes";
			ngDlgNo.text = "No";
		}
		newGameDlg.SetActive (true);
	}

	public void closeNewGameDlg () {
		newGameDlg.SetActive (false);
		startBtn.enabled = true;
		newgameBtn.enabled = true;
		lineBtn.enabled = true;
		twitterBtn.enabled = true;
	}

	public void newGameStart () {
		string lang = Application.systemLanguage.ToString();
		// Non-Japanese systems get letterMat2 on letter1's material before the intro plays.
		if (lang != "Japanese") {
			letter1.GetComponent<Renderer>().material.mainTexture = Resources.Load<Texture>("ObjTex/letterMat2");
		}
		audioSE.clip = btnSE;
		audioSE.Play ();
		startBtn.enabled = false;
		newgameBtn.enabled = false;
		lineBtn.enabled = false;
		twitterBtn.enabled = false;
		newGameDlg.SetActive (false);
		startBtnObj.SetActive (false);
		newgameBtnObj.SetActive (false);
		lineBtnObj.SetActive (false);
		TwitterBtnObj.SetActive (false);
		// Erases every stored preference, not only IS_FIRST_BOOT.
		PlayerPrefs.DeleteAll ();
		isFirstBoot = 0;
		startTitleAnim ();
	}
}
