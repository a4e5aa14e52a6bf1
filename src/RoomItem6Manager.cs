/*
 * Lets room item 6 be taken from camera view level 2 once flag 46 is set, with flag 47 recording
 * the pickup. Awake registers for camera-level notifications, and Start sets the collider for the
 * level current at scene start.
 */
using UnityEngine;
using System.Collections.Generic;	//リストを使うときに必要
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class RoomItem6Manager : MonoBehaviour , IPointerDownHandler, IPointerClickHandler{
	public GameMainManager gameMainManager;
	public ItemManager itemManager;
	public MainCameraManager mainCameraManager;
	public RoomItemManager roomItemManager;

	private bool isSwipable = false;

	// Use this for initialization
	void Awake(){
		NotificationCenter.DefaultCenter.AddObserver(this, "cameraPosLevelChanged");
	}
	void Start () {
		changeMyCollider();
	}

	//他のUIの操作を優先
	public void OnPointerDown(PointerEventData _eventData){
		gameMainManager.checkSelectedObj(isSwipable);
	}
	public void OnPointerClick(PointerEventData _eventData){
		if(gameMainManager.checkGameStatus()){
			switch(mainCameraManager.checkCameraPosLevel()){
				case 0:	// 上から見てるとき
					break;
				case 1:	// 横から見てるとき
					break;
				case 2:	// 回転扉側から見てるとき					
					// This needs flag 47 still at 0 and flag 46 above 0. Once 47 is 1, further
					// clicks at this level do nothing.
					if(FlagManager.Instance.gimmickFlagNo[47] == 0 && FlagManager.Instance.gimmickFlagNo[46] > 0){
						itemManager.itemGet(6);
						FlagManager.Instance.saveGimmickFlag(47, 1);
						roomItemManager.destroyRoomObj(6);
					}
					break;
				}
		}
	}

	private void cameraPosLevelChanged(){
		changeMyCollider();
	}

	private void changeMyCollider(){
		// Only level 2 enables the collider; any other value disables it.
		if(mainCameraManager.checkCameraPosLevel() == 2){
			this.GetComponent<Collider>().enabled = true;
		}else{
			this.GetComponent<Collider>().enabled = false;
		}
	}
}
