/*
 * Fills and shows a picture hint dialog for hint numbers 0 to 10. initialSetUp first hides every
 * panel and sets the caption from the device language. It then loads the close button and main
 * background, and a switch picks one main picture plus a panel with one, two or three sub
 * pictures, showing only that panel. openDlg2 runs this setup before activating the object.
 * closeDlg2 hides the object, detaches every sprite so the unused-asset pass can free them, and
 * then tells hintDlgManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class HintDlg2Controller : MonoBehaviour {
	public GameObject mainBg;

	/// <summary>
	/// Panels for one, two and three sub pictures; each case turns on exactly one of them.
	/// </summary>
	public GameObject subBg1;
	public GameObject subBg2;
	public GameObject subBg3;

	public GameObject btnClose;

	/// <summary>
	/// subImgBg0, subImgBg1 and subImgBg2 are filled for the one-, two- and three-picture layouts
	/// respectively.
	/// </summary>
	public Image mainImgBg;
	public Image subImgBg0;
	public Image subImgBg1;
	public Image subImgBg2;

	public Image mainImg;

	public Image sub1Img0;
	public Image sub2Img0;
	public Image sub2Img1;
	public Image sub3Img0;
	public Image sub3Img1;
	public Image sub3Img2;

	public Image btnCloseImg;
	public Text hintCom;
	public HintDlgManager hintDlgManager;

	public void initialSetUp(int _flagNo){
		// Everything starts hidden so that a panel shown for an earlier hint does not stay visible
		// beside the new one.
		mainBg.SetActive (false);

		subBg1.SetActive (false);
		subBg2.SetActive (false);
		subBg3.SetActive (false);
		btnClose.SetActive (false);



		// The language comes from the device, not from a passed number; any system language other
		// than Japanese gets the English caption.
		string currentLanguage = Application.systemLanguage.ToString ();
		if (currentLanguage == "Japanese") {
			hintCom.text = "この辺を調べると何かあるかも";
		} else {
			hintCom.text = "You will find something around these places.";
		}

		// The close button was hidden above and is shown again only after its sprite is set.
		btnCloseImg.sprite = Resources.Load<Sprite > ("UI/mainMenu/hintDlgBtn");
		btnClose.SetActive (true);
		mainImgBg.sprite = Resources.Load<Sprite > ("UI/hintDlg/dlgHintPic1BG");
		// Cases fall into three layouts: 3 uses one sub picture, 2, 7 and 10 use three, and all
		// the others use two. A number outside 0 to 10 matches no case, which leaves only the
		// caption and the close button, with mainBg hidden.
		switch (_flagNo) {
			
		case 0:
			subImgBg1.sprite = Resources.Load<Sprite > ("UI/hintDlg/dlgHintPic2BG2");
			// Paths follow hintN for the main picture and hintN_sK for sub pictures, so adding a
			// hint needs both its assets and a new case.
			mainImg.sprite = Resources.Load<Sprite > ("UI/hintDlg/hintImg/hint0");
			sub2Img0.sprite = Resources.Load<Sprite > ("UI/hintDlg/hintSubImg/hint0_s0");
			sub2Img1.sprite = Resources.Load<Sprite > ("UI/hintDlg/hintSubImg/hint0_s1");
			mainBg.SetActive (true);
			subBg2.SetActive (true);
			break;

		case 1:
			subImgBg1.sprite = Resources.Load<Sprite > ("UI/hintDlg/dlgHintPic2BG2");
			mainImg.sprite = Resources.Load<Sprite > ("UI/hintDlg/hintImg/hint1");
			sub2Img0.sprite = Resources.Load<Sprite > ("UI/hintDlg/hintSubImg/hint1_s0");
			sub2Img1.sprite = Resources.Load<Sprite > ("UI/hintDlg/hintSubImg/hint1_s1");
			mainBg.SetActive (true);
			subBg2.SetActive (true);
			break;

		case 2:
			subImgBg2.sprite = Resources.Load<Sprite > ("UI/hintDlg/dlgHintPic2BG3");
			mainImg.sprite = Resources.Load<Sprite > ("UI/hintDlg/hintImg/hint2");
			sub3Img0.sprite = Resources.Load<Sprite > ("UI/hintDlg/hintSubImg/hint2_s0");
			sub3Img1.sprite = Resources.Load<Sprite > ("UI/hintDlg/hintSubImg/hint2_s1");
			sub3Img2.sprite = Resources.Load<Sprite > ("UI/hintDlg/hintSubImg/hint2_s2");
			mainBg.SetActive (true);
			subBg3.SetActive (true);
			break;

		case 3:
			subImgBg0.sprite = Resources.Load<Sprite > ("UI/hintDlg/dlgHintPic2BG");
			mainImg.sprite = Resources.Load<Sprite > ("UI/hintDlg/hintImg/hint3");
			sub1Img0.sprite = Resources.Load<Sprite > ("UI/hintDlg/hintSubImg/hint3_s0");
			mainBg.SetActive (true);
			subBg1.SetActive (true);
			break;

		case 4:
			subImgBg1.sprite = Resources.Load<Sprite > ("UI/hintDlg/dlgHintPic2BG2");
			mainImg.sprite = Resources.Load<Sprite > ("UI/hintDlg/hintImg/hint4");
			sub2Img0.sprite = Resources.Load<Sprite > ("UI/hintDlg/hintSubImg/hint4_s0");
			sub2Img1.sprite = Resources.Load<Sprite > ("UI/hintDlg/hintSubImg/hint4_s1");
			mainBg.SetActive (true);
			subBg2.SetActive (true);
			break;

		case 5:
			subImgBg1.sprite = Resources.Load<Sprite > ("UI/hintDlg/dlgHintPic2BG2");
			mainImg.sprite = Resources.Load<Sprite > ("UI/hintDlg/hintImg/hint5");
			sub2Img0.sprite = Resources.Load<Sprite > ("UI/hintDlg/hintSubImg/hint5_s0");
			sub2Img1.sprite = Resources.Load<Sprite > ("UI/hintDlg/hintSubImg/hint5_s1");
			mainBg.SetActive (true);
			subBg2.SetActive (true);
			break;

		case 6:
			subImgBg1.sprite = Resources.Load<Sprite > ("UI/hintDlg/dlgHintPic2BG2");
			mainImg.sprite = Resources.Load<Sprite > ("UI/hintDlg/hintImg/hint6");
			sub2Img0.sprite = Resources.Load<Sprite > ("UI/hintDlg/hintSubImg/hint6_s0");
			sub2Img1.sprite = Resources.Load<Sprite > ("UI/hintDlg/hintSubImg/hint6_s1");
			mainBg.SetActive (true);
			subBg2.SetActive (true);
			break;

		case 7:
			subImgBg2.sprite = Resources.Load<Sprite > ("UI/hintDlg/dlgHintPic2BG");
			mainImg.sprite = Resources.Load<Sprite > ("UI/hintDlg/hintImg/hint7");
			sub3Img0.sprite = Resources.Load<Sprite > ("UI/hintDlg/hintSubImg/hint7_s0");
			sub3Img1.sprite = Resources.Load<Sprite > ("UI/hintDlg/hintSubImg/hint7_s1");
			sub3Img2.sprite = Resources.Load<Sprite > ("UI/hintDlg/hintSubImg/hint7_s2");
			mainBg.SetActive (true);
			subBg3.SetActive (true);
			break;

		case 8:
			subImgBg1.sprite = Resources.Load<Sprite > ("UI/hintDlg/dlgHintPic2BG2");
			mainImg.sprite = Resources.Load<Sprite > ("UI/hintDlg/hintImg/hint8");
			sub2Img0.sprite = Resources.Load<Sprite > ("UI/hintDlg/hintSubImg/hint8_s0");
			sub2Img1.sprite = Resources.Load<Sprite > ("UI/hintDlg/hintSubImg/hint8_s1");
			mainBg.SetActive (true);
			subBg2.SetActive (true);
			break;

		case 9:
			subImgBg1.sprite = Resources.Load<Sprite > ("UI/hintDlg/dlgHintPic2BG2");
			mainImg.sprite = Resources.Load<Sprite > ("UI/hintDlg/hintImg/hint9");
			sub2Img0.sprite = Resources.Load<Sprite > ("UI/hintDlg/hintSubImg/hint9_s0");
			sub2Img1.sprite = Resources.Load<Sprite > ("UI/hintDlg/hintSubImg/hint9_s1");
			mainBg.SetActive (true);
			subBg2.SetActive (true);
			break;

		case 10:
			subImgBg2.sprite = Resources.Load<Sprite > ("UI/hintDlg/dlgHintPic2BG");
			mainImg.sprite = Resources.Load<Sprite > ("UI/hintDlg/hintImg/hint10");
			sub3Img0.sprite = Resources.Load<Sprite > ("UI/hintDlg/hintSubImg/hint10_s0");
			sub3Img1.sprite = Resources.Load<Sprite > ("UI/hintDlg/hintSubImg/hint10_s1");
			sub3Img2.sprite = Resources.Load<Sprite > ("UI/hintDlg/hintSubImg/hint10_s2");
			mainBg.SetActive (true);
			subBg3.SetActive (true);
			break;
		}
	}

	public void openDlg2(int _flagNo){
		initialSetUp (_flagNo);
		this.gameObject.SetActive (true);
	}

	public void closeDlg2(){
		this.gameObject.SetActive (false);
		// Every Image that setup may fill is cleared, including those the current hint did not
		// use, so no reference keeps a sprite loaded.
		btnCloseImg.sprite = null;
		mainImgBg.sprite = null;
		subImgBg0.sprite = null;
		subImgBg1.sprite = null;
		subImgBg2.sprite = null;
		mainImg.sprite = null;
		sub1Img0.sprite = null;
		sub2Img0.sprite = null;
		sub2Img1.sprite = null;
		sub3Img0.sprite = null;
		sub3Img1.sprite = null;
		sub3Img2.sprite = null;

		// No sprite is unloaded by name here; this pass can free them only because every reference
		// above has been dropped.
		Resources.UnloadUnusedAssets ();
		hintDlgManager.closeHintDlg ();
	}
}
