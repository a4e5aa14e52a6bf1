/*
 * Fades a black overlay out when the scene starts, then plays the clear sound, and sets up a
 * dialog with loaded sprites and Japanese or English text. An iTween value tween drives the fade.
 * Its update callback sets the overlay alpha, and its completion callback hides the overlay and
 * starts the sound. The two public methods both stop the sound. One opens a store page; the other
 * releases the loaded sprites and loads the title scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameClearManager : MonoBehaviour
{
    public AudioSource audioSE;
    public AudioClip clearSE;
    
    public GameObject reviewDlg;
    public GameObject blackBGObj;

    private Sprite dlgBgImg;
    private Sprite dlgBtnImg;

    public Image dlgBg;
    public Image btnReviewBg;
    public Image btnCloseBg;
    public Image blackBG;

    public Text dlgHeaderText;
    public Text dlgText;
    public Text dlgBtnYesText;
    public Text dlgBtnNoText;

    // Use this for initialization
    void Start()
    {
        // The callbacks are found by their string names on this object, so renaming either method
        // stops the fade from showing or finishing without a compile error.
        iTween.ValueTo(blackBGObj, iTween.Hash("from", 1.0f, "to", 0.0f, "time", 1.0f, "onupdate", "changeBlackBgImgAlpha", "onupdatetarget", this.gameObject, "oncomplete", "closeBlackBg", "oncompletetarget", this.gameObject));

        // load resources
        dlgBgImg  = Resources.Load<Sprite>("UI/hintDlg/hintDlgBG");
        dlgBtnImg = Resources.Load<Sprite>("UI/mainMenu/hintDlgBtn");

        // change resource
        dlgBg.sprite    = dlgBgImg;
        btnReviewBg.sprite   = dlgBtnImg;
        btnCloseBg.sprite    = dlgBtnImg;

        // change text
        string lang = Application.systemLanguage.ToString();

        // The SystemLanguage enum name is compared as a string, and any language other than
        // Japanese gets the English text.
        switch (lang){
            case "Japanese":
                dlgHeaderText.text  = "レビューのお願い";
                dlgText.text        = "Jack's Office2を遊んでいただき、\nありがとうございました！\nよろしければゲームのレビューを\nお願い致します。";
                dlgBtnYesText.text  = "評価する";
                dlgBtnNoText.text   = "タイトル画面へ";
                break;
            default:
                dlgHeaderText.text  = "Rate this game";
                dlgText.text        = "Thank you for playing Jack's Office 2! Would you mind giving me your review?";
                dlgBtnYesText.text  = "OK";
                dlgBtnNoText.text   = "No, thanks";
                break;
        }
    }

    void changeBlackBgImgAlpha(float _val){
        // Keeps the overlay pure black and only changes its alpha, which goes from 1 down to 0
        // over the tween.
        blackBG.color = new Color(0.0f, 0.0f, 0.0f, _val);
    }

    void closeBlackBg(){
        // The clear sound waits for the fade to finish, so it plays about one second after Start.
        blackBGObj.SetActive(false);
        audioSE.clip = clearSE;
        audioSE.Play();
    }

    /**
     * toTopMenu
     */
    public void returnToTitle()
    {
        audioSE.Stop();
        reviewDlg.SetActive(false);
        
        // The image references are cleared before UnloadAsset, so no Image keeps pointing at an
        // unloaded sprite.
        dlgBg.sprite        = null;
        btnReviewBg.sprite  = null;
        btnCloseBg.sprite   = null;
        
        Resources.UnloadAsset(dlgBgImg);
        Resources.UnloadAsset(dlgBtnImg);
        
        // Frees any other assets left with no references before the title scene loads.
        Resources.UnloadUnusedAssets();
        
        SceneManager.LoadScene("title");
    }

    /**
     * toReview
     */
    public void toReview()
    {
        audioSE.Stop();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.synevia.JackOffce2&hl=ja");
    }
}
