/*
 * Moves the loose sheet of paper: a click lifts it out along a two-point path or puts it back, and
 * printerPaperInAnim feeds it into the printer during the print sequence. isPicked is public
 * because the lever reads it to send a lifted sheet back before turning. When the feed ends, the
 * sheet hands over to the broken-paper sheet and removes itself from the room.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PrinterPaperController : MonoBehaviour,IPointerDownHandler,IPointerClickHandler {

    public GameMainManager gameMainManager;
    public MainCameraManager mainCameraManager;
    public RoomObjManager roomObjManager;

    private bool isSwipable;

    /// <summary>
    /// Set before the lift tween and cleared in printerPaperBackAnim, so it tracks the target pose
    /// rather than whether a tween is still running.
    /// </summary>
    public bool isPicked;

    void Awake(){
        //通知センターのオブザーバー登録
        NotificationCenter.DefaultCenter.AddObserver(this,"initialSetUp");
        NotificationCenter.DefaultCenter.AddObserver(this,"cameraPosLevelChanged");
    }

    public void OnPointerDown(PointerEventData _eventData) {
        gameMainManager.checkSelectedObj(isSwipable);
    }

    public void OnPointerClick(PointerEventData _eventData) {
        if(gameMainManager.checkGameStatus()){
            if(isPicked){
                printerPaperBackAnim();
                    
            }else if(!isPicked){
                isPicked = true;
                // Both this path and the return path pass the same first point, so lifting and
                // returning follow the same arc over the slot.
                Vector3[] path = new Vector3[] {
                    new Vector3(-3.8517f, 1.5208f, 1.48f), 
                    new Vector3(-3.194f, 1.536f, 1.48f)
                };

                iTween.MoveTo(this.gameObject, iTween.Hash("path", path,"time", 0.5f, "easeType", iTween.EaseType.easeInOutQuad));

            }
                      
        } 
    }

    void cameraPosLevelChanged(){
        //カメラ位置が変更された時
        changeMyCollider();
    }

    void initialSetUp(){
        //Sceneスタート時に呼ばれる
        changeMyCollider();
    }

    private void changeMyCollider (){
        //自分の見えるカメラレベルでないものはコライダー切る
        
        if(mainCameraManager.checkCameraPosLevel()==2){
            this.GetComponent<Collider>().enabled = true;
    
        }else{
            this.GetComponent<Collider> ().enabled = false;
        }

        if(isPicked){
            printerPaperBackAnim();
        }
    }

    public void printerPaperInAnim () {
        iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(-3.793f,1.113f,1.48f),"time", 0.8f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "printerPaperInFinished", "oncompletetarget", this.gameObject));
    }

    void printerPaperInFinished () {
        // Order matters here: room object 5 and flag 62 are saved and the broken sheet starts its
        // slide, and only then is this object destroyed.
        roomObjManager.setRoomObj(5);
        FlagManager.Instance.saveGimmickFlag(62,1);
        GameObject.Find ("printerBrokenPaper").GetComponent<PrinterBPaperController> ().bPaperOutAnim ();

        roomObjManager.destroyRoomObj(this.GetComponent<RoomItemObjID>().roomObjId);
    }

    public void printerPaperBackAnim () {
        isPicked = false;
        Vector3[] path = new Vector3[] {
            new Vector3(-3.8517f, 1.5208f, 1.48f), 
            new Vector3(-3.881777f, 1.330027f, 1.48f)
        };

        iTween.MoveTo(this.gameObject, iTween.Hash("path", path,"time", 0.5f, "easeType", iTween.EaseType.easeInOutQuad));

    }

}
