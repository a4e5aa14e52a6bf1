/*
 * Shows a three-page tutorial picture dialog in Japanese or English. Opening resets to page 0 and
 * calls objAnimationOn; paging reloads the current page's sprite; closing clears sprite
 * references, unloads the last loaded page and unused assets, then calls objAnimationOff.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutDialogController : MonoBehaviour {

	public GameMainManager gameMainManager;
	private Sprite tutImgSp;
	public Image tutImg;
	public Image btnClose;
	public GameObject btnPre;
	public GameObject btnNext;
	int langNo;
	int tutPage;

	public void openTutDlg () {
		tutPage = 0;
		initialSetUp ();
	}

	public void closeTutDlg () {
		this.gameObject.SetActive (false);
		tutImg.sprite = null;
		btnClose.sprite = null;
		Resources.UnloadAsset(tutImgSp);
		Resources.UnloadUnusedAssets();
		gameMainManager.objAnimationOff ();
	}

	void initialSetUp () {
		gameMainManager.objAnimationOn ();
		string lang = Application.systemLanguage.ToString();
		if (lang == "Japanese") {
			langNo = 0;
		} else {
			langNo = 1;
		}
		setTutImg (langNo);
		btnPre.SetActive (false);
		btnNext.SetActive (true);
		btnClose.sprite = Resources.Load<Sprite>("UI/mainMenu/hintDlgBtn");
		this.gameObject.SetActive (true);
	}

	/// <summary>
	/// Builds paths such as UI/tutDlg/tutImg1_en for page 1 in English; other page numbers keep the
	/// previous sprite.
	/// </summary>
	void setTutImg (int _langNo) {
		string langExt;
		if(_langNo == 0){
			langExt = "_ja";
		}else{
			langExt = "_en";
		}
		switch(tutPage){
		case 0:
			tutImgSp = Resources.Load<Sprite>("UI/tutDlg/tutImg0"+langExt);
			break;
		case 1:
			tutImgSp = Resources.Load<Sprite>("UI/tutDlg/tutImg1"+langExt);
			break;
		case 2:
			tutImgSp = Resources.Load<Sprite>("UI/tutDlg/tutImg2"+langExt);
			break;
		}
		tutImg.sprite = tutImgSp;
	}

	/// <summary>
	/// Leaving page 1 hides Previous and leaving page 2 shows Next; pageNext mirrors this, so
	/// Previous is hidden only on page 0 and Next only on page 2.
	/// </summary>
	public void pagePre () {
		if(tutPage > 0){
			if(tutPage == 1){
				btnPre.SetActive (false);
			}
			if(tutPage == 2){
				btnNext.SetActive (true);
			}
			tutPage--;
			setTutImg (langNo);
		}
	}

	public void pageNext () {
		if(tutPage < 2){
			if(tutPage == 1){
				btnNext.SetActive (false);
			}
			if(tutPage == 0){
				btnPre.SetActive (true);
			}
			tutPage++;
			setTutImg (langNo);
		}
	}
}
