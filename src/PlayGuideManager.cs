/*
 * Shows numbered tutorial hints as an overlay of localized text, an animated hand and up to two
 * arrows. playGuide enters dialog mode and object-animation mode on gameMainManager, loads
 * sprites, places the parts and starts an iTween move or the handClickAnim coroutine; every case
 * ends in objAnimationOff. closePlayGuide does nothing while checkObjAnimationMode() returns true;
 * otherwise it hides the parts, drops sprites, unloads unused assets, restores transforms and
 * leaves dialog mode. initialSetUp must run first, as it alone sets the language flag.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayGuideManager : MonoBehaviour {

	public GameMainManager gameMainManager;
	public Text guideText;
	public Image guideArrowImg;
	public Image guideArrowImg2;
	public Image guideHandImg;
	public GameObject guideArrow;
	public GameObject guideArrow2;
	public GameObject guideHand;
	/// <summary>
	/// Set only by initialSetUp; while false, the default, hints show English text.
	/// </summary>
	bool isLangJa;
	/// <summary>
	/// Raised by guide 2, the only hint using the second arrow; closePlayGuide hides and clears
	/// that arrow only when this is set, then lowers it.
	/// </summary>
	bool isGuide2;

	/// <summary>
	/// Reloads the hint sprites and shows the overlay with empty text, but neither positions the
	/// parts nor starts an animation.
	/// </summary>
	public void loadGuideObj () {
		guideText.text = string.Empty;
		guideArrowImg.sprite = Resources.Load<Sprite>("UI/dlg/tut_guideArrow");
		guideHandImg.sprite = Resources.Load<Sprite>("UI/dlg/tut_guideHand1");
		if(isGuide2){
			guideArrowImg2.sprite = Resources.Load<Sprite>("UI/dlg/tut_guideArrow");
		}
		this.gameObject.SetActive (true);
	}

	public void closePlayGuide () {
		// Each hint calls objAnimationOn as it starts and objAnimationOff when its animation ends.
		if(!gameMainManager.checkObjAnimationMode()){
			guideText.text = string.Empty;
			guideArrow.SetActive (false);
			if(isGuide2){
				guideArrow2.SetActive (false);
			}
			guideHand.SetActive (false);
			// Sprite references are dropped before UnloadUnusedAssets because that call frees only
			// assets nothing still references.
			guideArrowImg.sprite = null;
			if(isGuide2){
				guideArrowImg2.sprite = null;
				isGuide2 = false;
			}
			guideHandImg.sprite = null;
			Resources.UnloadUnusedAssets();
			// Restores the text, hand and arrow transforms that the guides rotate, scale or move, so
			// the next hint starts from defaults.
			setDefPos();
			this.gameObject.SetActive (false);
			gameMainManager.dlgModeOff ();
		}
	}

	/// <summary>
	/// Coordinates are local units of each part's parent. Numbers outside 1 to 10 still enter
	/// dialog mode and play the sound, but show nothing and never call objAnimationOn.
	/// </summary>
	public void playGuide (int _guideNo) {
		gameMainManager.dlgModeOn ();
		SoundController.Instance.PlaySE ("pon");
		switch (_guideNo)
		{
		case 1:
			{
				guideText.text = string.Empty;
				guideArrowImg.sprite = Resources.Load<Sprite>("UI/dlg/tut_guideArrow");
				guideHandImg.sprite = Resources.Load<Sprite>("UI/dlg/tut_guideHand1");
				this.gameObject.SetActive (true);
				guideText.rectTransform.localPosition = new Vector3 (0f, 240f, 0f);
				if(isLangJa){
					guideText.text = "下にスワイプで後ろに移動します。";
				}else{
					guideText.text = "Swipe down to move back.";
				}
				// A 180 degree turn about X flips the arrow vertically.
				guideArrowImg.rectTransform.localEulerAngles = new Vector3 (180f, 0f ,0f);
				guideHandImg.rectTransform.localPosition = new Vector3 (100f, 100f ,0f);
				guideArrow.SetActive (true);
				guideHand.SetActive (true);
				gameMainManager.objAnimationOn ();
				// Waits 1 s, then slides the hand 200 units down over 0.7 s, so guideFinished runs
				// at about 1.7 s. iTween calls oncomplete by method name on oncompletetarget, so
				// renaming that method breaks the callback.
				iTween.MoveBy (guideHand, iTween.Hash (
					"y", -200f,
					"time", 			0.7f,
					"delay", 			1f,
					"easeType",			iTween.EaseType.easeInOutQuad,
					"oncomplete",		"guideFinished",
					"oncompletetarget", this.gameObject));
				break;
			}
			case 2:
			{
				// Set first so closePlayGuide also hides the second arrow.
				isGuide2 = true;
				guideText.text = string.Empty;
				guideArrowImg.sprite = Resources.Load<Sprite>("UI/dlg/tut_guideArrow");
				guideHandImg.sprite = Resources.Load<Sprite>("UI/dlg/tut_guideHand1");
				guideArrowImg2.sprite = Resources.Load<Sprite>("UI/dlg/tut_guideArrow");
				this.gameObject.SetActive (true);
				guideText.rectTransform.localPosition = new Vector3 (0f, 200f, 0f);
				if(isLangJa){
					guideText.text = "左右にスワイプで横に移動します。\n机の方を向いてみましょう。";
				}else{
					guideText.text = "Swipe left or right to move side.\nLet's turn to a desk.";
				}
				// The rotation, the 130 unit shift and the half scale are all undone by setDefPos
				// on close.
				guideArrowImg.rectTransform.localEulerAngles = new Vector3 (0f, 180f ,90f);
				guideArrowImg.rectTransform.localPosition = new Vector3 (130f, 0f ,0f);
				guideArrowImg.rectTransform.localScale = new Vector3 (0.5f, 0.5f ,0.5f);
				guideHandImg.rectTransform.localPosition = new Vector3 (0f, -85f ,0f);
				guideArrow.SetActive (true);
				guideArrow2.SetActive (true);
				guideHand.SetActive (true);
				gameMainManager.objAnimationOn ();
				// First leg of a two-step swipe: the hand goes from (0,-85) to (130,-85), then
				// sideMoveFinish1 continues.
				iTween.MoveBy (guideHand, iTween.Hash (
					"x", 130f,
					"time", 			0.7f,
					"delay", 			1f,
					"easeType",			iTween.EaseType.easeInOutQuad,
					"oncomplete",		"sideMoveFinish1",
					"oncompletetarget", this.gameObject));
				break;
			}
			case 3:
			{
				guideText.text = string.Empty;
				guideHandImg.sprite = Resources.Load<Sprite>("UI/dlg/tut_guideHand1");
				this.gameObject.SetActive (true);
				guideText.rectTransform.localPosition = new Vector3 (0f, 200f, 0f);
				if(isLangJa){
					guideText.text = "タップすると前に移動できます。";
				}else{
					guideText.text = "Tap to move forward.";
				}
				guideHandImg.rectTransform.localPosition = new Vector3 (-30f, -80f ,0f);
				guideHand.SetActive (true);
				gameMainManager.objAnimationOn ();
				// StartCoroutine fails on an inactive GameObject, which is why the overlay is
				// activated earlier in this case.
				StartCoroutine ("handClickAnim");
				break;
			}
		case 4:
			{
				guideText.text = string.Empty;
				guideHandImg.sprite = Resources.Load<Sprite>("UI/dlg/tut_guideHand1");
				this.gameObject.SetActive (true);
				guideText.rectTransform.localPosition = new Vector3 (0f, 200f, 0f);
				if(isLangJa){
					guideText.text = "タップしてアイテムを入手しましょう。";
				}else{
					guideText.text = "Tap to get item.";
				}
				guideHandImg.rectTransform.localPosition = new Vector3 (46f, -79f ,0f);
				guideHand.SetActive (true);
				gameMainManager.objAnimationOn ();
				StartCoroutine ("handClickAnim");
				break;
			}
		case 5:
			{
				guideText.text = string.Empty;
				guideHandImg.sprite = Resources.Load<Sprite>("UI/dlg/tut_guideHand1");
				this.gameObject.SetActive (true);
				guideText.rectTransform.localPosition = new Vector3 (0f, 330f, 0f);
				if(isLangJa){
					guideText.text = "ドラッグしてアイテムを回転できます。";
				}else{
					guideText.text = "Drag to rotate item.";
				}
				guideHandImg.rectTransform.localPosition = new Vector3 (100f, 0f ,0f);
				guideHand.SetActive (true);
				gameMainManager.objAnimationOn ();
				// No delay here: the hand moves 100 left and 100 up over 0.7 s.
				iTween.MoveBy (guideHand, iTween.Hash (
					"x", -100f,
					"y", 100f,
					"time", 			0.7f,
					"easeType",			iTween.EaseType.easeInOutQuad,
					"oncomplete",		"guideFinished",
					"oncompletetarget", this.gameObject));
				break;
			}
		case 6:
			{
				guideText.text = string.Empty;
				guideHandImg.sprite = Resources.Load<Sprite>("UI/dlg/tut_guideHand1");
				this.gameObject.SetActive (true);
				guideText.rectTransform.localPosition = new Vector3 (0f, 0f, 0f);
				if(isLangJa){
					guideText.text = "アイテム枠を１回タップすると\nアイテムを選択できます。\n２回タップするとダイアログが開きます。";
				}else{
					guideText.text = "Tap to select item.\n Tap twise to open item dialog.";
				}
				guideHandImg.rectTransform.localPosition = new Vector3 (-200f, -410f ,0f);
				guideHand.SetActive (true);
				gameMainManager.objAnimationOn ();
				StartCoroutine ("handClickAnim");
				break;
			}
			case 7:
			{
				guideText.text = string.Empty;
				guideArrowImg.sprite = Resources.Load<Sprite>("UI/dlg/tut_guideArrow");
				guideHandImg.sprite = Resources.Load<Sprite>("UI/dlg/tut_guideHand1");
				this.gameObject.SetActive (true);
				// Text position is not set here, so it stays at setDefPos's y of 239 after
				// closePlayGuide or initialSetUp.
				if(isLangJa){
					guideText.text = "横にスワイプしてフタを開けましょう";
				}else{
					guideText.text = "Swipe side to open a cap.";
				}
				guideArrowImg.rectTransform.localEulerAngles = new Vector3 (0f, 0f ,90f);
				guideArrowImg.rectTransform.localPosition = new Vector3 (0f, 130f ,0f);
				guideHandImg.rectTransform.localPosition = new Vector3 (130f, 35f ,0f);
				guideArrow.SetActive (true);
				guideHand.SetActive (true);
				gameMainManager.objAnimationOn ();
				// A 1 s delay plus a 1 s sweep of 240 units left: guideFinished runs about 2 s
				// after opening.
				iTween.MoveBy (guideHand, iTween.Hash (
					"x", -240f,
					"time", 			1f,
					"delay", 			1f,
					"easeType",			iTween.EaseType.easeInOutQuad,
					"oncomplete",		"guideFinished",
					"oncompletetarget", this.gameObject));
				break;
			}
		case 8:
			{
				guideText.text = string.Empty;
				guideHandImg.sprite = Resources.Load<Sprite>("UI/dlg/tut_guideHand1");
				this.gameObject.SetActive (true);
				guideText.rectTransform.localPosition = new Vector3 (0f, 355f, 0f);
				if(isLangJa){
					guideText.text = "特定の場所をタップすると\n分解できるアイテムがあります。";
				}else{
					guideText.text = "Tap a specific point to dismantle item.";
				}
				guideHandImg.rectTransform.localPosition = new Vector3 (-120f, 0f ,0f);
				guideHand.SetActive (true);
				gameMainManager.objAnimationOn ();
				StartCoroutine ("handClickAnim");
				break;
			}
		case 9:
			{
				guideText.text = string.Empty;
				guideHandImg.sprite = Resources.Load<Sprite>("UI/dlg/tut_guideHand1");
				this.gameObject.SetActive (true);
				guideText.rectTransform.localPosition = new Vector3 (0f, 355f, 0f);
				if(isLangJa){
					guideText.text = "アイテムを合成してみましょう。\n四角い枠にT字の枠を付けてください。";
				}else{
					guideText.text = "Let's combine item.\nAdd [T frame] to [Square frame].";
				}
				guideHandImg.rectTransform.localPosition = new Vector3 (4f, -410f ,0f);
				guideHand.SetActive (true);
				gameMainManager.objAnimationOn ();
				StartCoroutine ("handClickAnim");
				break;
			}
		case 10:
			{
				guideText.text = string.Empty;
				guideHandImg.sprite = Resources.Load<Sprite>("UI/dlg/tut_guideHand1");
				this.gameObject.SetActive (true);
				guideText.rectTransform.localPosition = new Vector3 (0f, 355f, 0f);
				if(isLangJa){
					guideText.text = "特定の場所をタップすると組み合わせる\nことができるアイテムがあります。";
				}else{
					guideText.text = "Tap specific point to combine item.";
				}
				guideHandImg.rectTransform.localPosition = new Vector3 (-128f, 137f ,0f);
				guideHand.SetActive (true);
				gameMainManager.objAnimationOn ();
				StartCoroutine ("handClickAnim");
				break;
			}
		}
	}

	/// <summary>
	/// oncomplete handler shared by guides 1, 5 and 7.
	/// </summary>
	void guideFinished () {
		gameMainManager.objAnimationOff ();
	}

	/// <summary>
	/// Second leg of guide 2: snaps the hand back to (0,-85), then after 0.5 s moves it 130 left
	/// over 0.7 s to (-130,-85).
	/// </summary>
	void sideMoveFinish1 () {
		guideHandImg.rectTransform.localPosition = new Vector3 (0f, -85f ,0f);
		iTween.MoveBy (guideHand, iTween.Hash (
			"x", -130f,
			"time", 			0.7f,
			"delay", 			0.5f,
			"easeType",			iTween.EaseType.easeInOutQuad,
			"oncomplete",		"sideMoveFinish2",
			"oncompletetarget", this.gameObject));
	}

	/// <summary>
	/// Returns the hand to (0,-85) and ends animation mode about 2.9 s after opening: 1 + 0.7 + 0.5
	/// + 0.7.
	/// </summary>
	void sideMoveFinish2 () {
		guideHandImg.rectTransform.localPosition = new Vector3 (0f, -85f ,0f);
		gameMainManager.objAnimationOff ();
	}

	/// <summary>
	/// Tap hints: a 0.5 s pause, the hand's Animator plays guideHandClick, and 0.8 s later
	/// animation mode ends, 1.3 s in all.
	/// </summary>
	IEnumerator handClickAnim () {
		yield return new WaitForSeconds(0.5f);
		guideHand.GetComponent<Animator> ().Play ("guideHandClick");
		yield return new WaitForSeconds(0.8f);
		gameMainManager.objAnimationOff ();
	}

	/// <summary>
	/// Japanese is chosen by comparing the name of Application.systemLanguage; then transforms are
	/// reset and every guide part and the overlay are hidden.
	/// </summary>
	public void initialSetUp () {
		if(Application.systemLanguage.ToString() == "Japanese"){
			isLangJa = true;
		}else{
			isLangJa = false;
		}
		setDefPos ();
		guideArrow.SetActive (false);
		guideArrow2.SetActive (false);
		guideHand.SetActive (false);
		this.gameObject.SetActive (false);
	}

	/// <summary>
	/// Restores the text to y 239 and the hand and first arrow to the origin, zero rotation and
	/// unit scale; the second arrow's transform is left as it is.
	/// </summary>
	void setDefPos () {
		guideText.rectTransform.localPosition = new Vector3 (0f, 239f ,0f);
		guideHandImg.rectTransform.localPosition = new Vector3 (0f, 0f ,0f);
		guideHandImg.rectTransform.localEulerAngles = new Vector3 (0f, 0f ,0f);
		guideHandImg.rectTransform.localScale = new Vector3 (1f, 1f ,1f);
		guideArrowImg.rectTransform.localPosition = new Vector3 (0f, 0f ,0f);
		guideArrowImg.rectTransform.localEulerAngles = new Vector3 (0f, 0f ,0f);
		guideArrowImg.rectTransform.localScale = new Vector3 (1f, 1f ,1f);
	}
}
