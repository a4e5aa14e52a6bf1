/*
 * Fades a full-screen black cover after a delay on start, then hides it, stopping the object
 * animation started alongside the fade; the first time, it also saves flag 81 and opens the play
 * guide. iTween drives the fade, calling changeBlackBgImgAlpha each update and closeBlackBg on
 * completion.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainUiManager : MonoBehaviour {

	public GameMainManager gameMainManager;
	public HintDlgManager hintDlgManager;

	public GameObject mainBlackBgObj;
	public Image mainBlackBg;
	
	// Use this for initialization
	void Start () {
        // Ensures the cover is shown during the 3.5 second delay before the fade begins.
        if(!mainBlackBgObj.activeInHierarchy)
        {
            mainBlackBgObj.SetActive(true);
        }
        gameMainManager.objAnimationOn();

        // Flag 81 at 0 means the intro has not played yet; the cover then fades only to half alpha
        // before the play guide opens.
        if (FlagManager.Instance.gimmickFlagNo[81] == 0) {
			iTween.ValueTo (mainBlackBgObj, iTween.Hash ("from", 1.0f, "to", 0.5f, "time", 1.5f, "delay", 3.5f, "onupdate", "changeBlackBgImgAlpha", "onupdatetarget", gameObject, "oncomplete", "closeBlackBg", "oncompletetarget", gameObject));
		} else {
			iTween.ValueTo (mainBlackBgObj, iTween.Hash ("from", 1.0f, "to", 0.0f, "time", 1.5f, "delay", 3.5f, "onupdate", "changeBlackBgImgAlpha", "onupdatetarget", gameObject, "oncomplete", "closeBlackBg", "oncompletetarget", gameObject));
		}

    }

	/// <summary>
	/// Receives the tweened value, falling from 1.0 to 0.5 or 0.0 over 1.5 seconds; the colour
	/// stays black and only alpha changes.
	/// </summary>
	void changeBlackBgImgAlpha(float _val)
	{
		mainBlackBg.color = new Color (0.0f, 0.0f, 0.0f, _val);
	}

	public void closeBlackBg()
	{
		gameMainManager.objAnimationOff ();

		if (FlagManager.Instance.gimmickFlagNo[81] == 0) {
			// Saving 1 sends later runs down the full-fade branch in Start and skips the guide
			// here.
			FlagManager.Instance.saveGimmickFlag(81, 1);
			gameMainManager.showPlayGuide1();
		}

		// The cover is hidden even when the first-run fade stopped at half alpha.
		mainBlackBgObj.SetActive (false);
	}

    public void openHintDlg()
    {
        hintDlgManager.initialSetUp();
    }

    public void closeMainUI()
    {
        gameObject.SetActive(false);
    }
}
