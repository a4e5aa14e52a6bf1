/*
 * Opens and closes the in-game menu dialog, loading its four sprites from Resources on each open
 * and releasing them on close, while switching GameMainManager's object animation mode on and off
 * around it; it also leads to the title scene or the tutorial.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameMenuManager : MonoBehaviour
{
    public GameMainManager gameMainManager;
    public TutDialogController tutDialogController;
    public Image gmBgImg;
    public Image btnTutImg;
    public Image btnHomeImg;
    public Image btnBackImg;

    public void openGameMenuDlg(){
        gameMainManager.objAnimationOn();
        initialSetUp();
        this.gameObject.SetActive(true);
    }

    public void closeGameMenuDlg(){
        this.gameObject.SetActive(false);

        // Dropping the sprite references first lets UnloadUnusedAssets free the menu textures
        // until the next open reloads them.
        gmBgImg.sprite = null;
        btnTutImg.sprite = null;
        btnHomeImg.sprite = null;
        btnBackImg.sprite = null;
        Resources.UnloadUnusedAssets();
        gameMainManager.objAnimationOff();
    }

    public void backToTitle(){
        SceneManager.LoadScene("title");
    }

    public void openTut(){
        // Closing first releases the menu sprites and ends object animation mode before the
        // tutorial dialog opens.
        closeGameMenuDlg();
        tutDialogController.openTutDlg();
    }

    void initialSetUp(){
        gmBgImg.sprite = Resources.Load<Sprite>("UI/mainMenu/gameMenuBG");
        btnTutImg.sprite = Resources.Load<Sprite>("UI/mainMenu/btn_gm_tut");
        btnHomeImg.sprite = Resources.Load<Sprite>("UI/mainMenu/btn_gm_home");
        btnBackImg.sprite = Resources.Load<Sprite>("UI/mainMenu/btn_gm_back");
    }
}
