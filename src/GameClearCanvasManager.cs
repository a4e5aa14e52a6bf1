/*
 * Shows or hides the game-clear canvas, and fades its button from transparent to opaque black over
 * four seconds before loading the "gameClear" scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameClearCanvasManager : MonoBehaviour
{
    public GameObject gameClearBtnObj;
    public Button gameClearBtn;
    public Image gameClearBtnImage;

    public void initialSetUp(){
    }

    public void openGameClearCanvas(){
        this.gameObject.SetActive(true);
    }

    public void closeGameClearCanvas(){
        this.gameObject.SetActive(false);
    }

    public void changeGameClearBtnAlpha(){
        // The button is disabled first so it cannot be pressed while the fade runs.
        gameClearBtn.enabled = false;
        iTween.ValueTo(gameClearBtnObj, iTween.Hash("from", 0f, "to", 1.0f, "time", 4f, 
        "onupdate", "changeClearBtnAlpha", "onupdatetarget", this.gameObject, 
        "oncomplete", "ClearBtnChangeFinish", "oncompletetarget", this.gameObject));
    }

    /// <summary>
    /// iTween calls this and ClearBtnChangeFinish by their string names on this object, so renaming
    /// either breaks the fade; each update passes the tween value, e.g. 0.5 gives half-transparent
    /// black.
    /// </summary>
    void changeClearBtnAlpha(float _val){
        gameClearBtnImage.color = new Color(0f, 0f, 0f, _val);
    }

    void ClearBtnChangeFinish(){
        SceneManager.LoadScene("gameClear");
    }
}
