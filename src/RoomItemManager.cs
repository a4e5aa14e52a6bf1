/*
 * Creates and sets up the 3D objects for numbered room items, either placed in the room or shown
 * alone in the item dialog. InitialSetUp reads FlagManager.Instance.gimmickFlagNo at scene start
 * and calls setRoomItem with _isDlg false for each item whose flags say it belongs in the room.
 * setRoomItem loads the prefab "RoomItems/item" plus the number from Resources, instantiates it,
 * poses it, and hands it shared manager references. Room instances are collected in roomObjs and
 * removed by number through destroyRoomObj. The single dialog instance lives in itemObjOnDlg until
 * destroyItemObjOnDlg, and changeItemDlgCameraFOV tweens the dialog camera's field of view through
 * iTween, which calls changeFieldOfViewValue back by name.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Scene component whose public fields are assigned in the Inspector. Spawned items receive these
/// references from setRoomItem, so an unassigned field here leaves the matching field on the
/// spawned item unset.
/// </summary>
public class RoomItemManager : MonoBehaviour
{
	/// <summary>
	/// The room branch passes these four managers to most room-side item components. The dialog
	/// branch passes only gameMainManager, itemManager and itemBoxesManager, and only to a few
	/// items.
	/// </summary>
	public GameMainManager gameMainManager;
	public ItemManager itemManager;
	public MainCameraManager mainCameraManager;
	public ItemBoxesManager itemBoxesManager;
	/// <summary>
	/// Two roles: itemDialogCamera is the Camera whose fieldOfView each dialog case sets and the
	/// tween changes. itemDlgCamera is the GameObject that iTween is initialised on and that runs
	/// the tween in changeItemDlgCameraFOV.
	/// </summary>
	public Camera itemDialogCamera;
	public GameObject itemDlgCamera;
	/// <summary>
	/// signalObjManager is passed only to the room instances of items 1 to 3, and
	/// pilamidHoleManager only to the room instance of item 12.
	/// </summary>
	public SignalObjManager signalObjManager;
	public PilamidHoleManager pilamidHoleManager;
	/// <summary>
	/// Parent transforms for room items. An item parented under one of these follows any later
	/// movement of it through the Unity hierarchy, which is why drawer and box contents hang here
	/// rather than under this object.
	/// </summary>
	public Transform pgiimickPlate3;
	public Transform deskDrawer1;
	public Transform deskDrawer2;
	public Transform deskDrawer3;
	public Transform pilamidBaseParts;
	public Transform figBox4btm;
	public Transform boxR;
	public Transform telCap;
	public Transform boxLeft;
	public Transform flowerSmallStand;
	public Transform centerPanel;
	public Transform bookShelf;
	/// <summary>
	/// Holds the one object shown in the item dialog. setRoomItem with _isDlg true overwrites this
	/// reference without destroying what it held, so call destroyItemObjOnDlg before showing
	/// another item. returnItemObjOnDlg reads its id.
	/// </summary>
	public GameObject itemObjOnDlg;
	/// <summary>
	/// Working slot for the room instance being set up. setRoomItem adds it to roomObjs and sets it
	/// back to null before returning, so outside that call it is null.
	/// </summary>
	public GameObject roomObj;
	/// <summary>
	/// Every room instance created by setRoomItem, in creation order. destroyRoomObj finds entries
	/// by their RoomItemObjID.roomObjId. SerializeField lets the Inspector show this private list.
	/// </summary>
	[SerializeField]
	private List<GameObject> roomObjs = new List<GameObject> ();

	//初期表示　アイテム
	public void InitialSetUp(){

		//アイテムカメラ回転初期表示準備
		iTween.Init (itemDlgCamera);

		//引き出し
		if(FlagManager.Instance.gimmickFlagNo[0] == 0){
			// Every call in InitialSetUp passes false, so each object goes through the room branch
			// and into roomObjs. The tests only read flags and set none, so the order of the
			// blocks only decides the order of entries in roomObjs. Item numbers 5, 20, 23 and 24
			// are never created here. Single-flag tests come in two kinds: == 0 creates the item
			// until that flag is raised, and > 0 creates it only after the flag is raised.
			setRoomItem(0,false);
		}

		//魔法陣
		if(FlagManager.Instance.gimmickFlagNo[4] == 0){
			setRoomItem(1,false);
		}

		//別の魔法陣
		if(FlagManager.Instance.gimmickFlagNo[23] == 0){
			setRoomItem(2,false);
		}

		//全ての魔法陣
		if(FlagManager.Instance.gimmickFlagNo[63] == 0){
			setRoomItem(3,false);
		}

		//ピラミッド
		if(FlagManager.Instance.gimmickFlagNo[6] == 0){
			setRoomItem(4,false);
		}

		//ピラミッドベースパーツ
		if(FlagManager.Instance.gimmickFlagNo[47] == 0){
			setRoomItem(6,false);
		}

		//左引き出し上の鍵
		if(FlagManager.Instance.gimmickFlagNo[16] > 0 || FlagManager.Instance.gimmickFlagNo[52] > 0){
			// Created when flag 16 or flag 52 is above 0. setRoomItem checks flag 16 first, so
			// with both set the object goes under deskDrawer1, and with only 52 set it goes under
			// deskDrawer2.
			setRoomItem(7,false);
		}

		//フレーム表彰状
		if(FlagManager.Instance.gimmickFlagNo[13] == 0){
			setRoomItem(8,false);
		}

		//金の額縁
		if(FlagManager.Instance.gimmickFlagNo[41] == 0){
			setRoomItem(9,false);
		}

		//左引き出し中のカギ
		if( (FlagManager.Instance.gimmickFlagNo[17] == 0) || (FlagManager.Instance.gimmickFlagNo[19] > 0) ){
			// Example: flag 17 = 0 and flag 19 = 0 creates the key inside deskDrawer1 with its
			// collider on. Flag 17 = 1 and flag 19 = 0 creates nothing. Flag 17 = 1 and flag 19 =
			// 1 creates it under this object with its BoxCollider off.
			setRoomItem(10,false);
		}

		//左引き出し下のプレート
		if(FlagManager.Instance.gimmickFlagNo[18] == 0){
			setRoomItem(11,false);
		}

		//４桁ダイアル
		if(FlagManager.Instance.gimmickFlagNo[20] == 0){
			setRoomItem(12,false);
		}

		//枝
		if(FlagManager.Instance.gimmickFlagNo[30] == 0){
			setRoomItem(13,false);
		}

		//絵中鍵
		if(FlagManager.Instance.gimmickFlagNo[51] == 0 || FlagManager.Instance.gimmickFlagNo[70] > 0){
			// Created while flag 51 is 0 or once flag 70 is above 0. Case 14 uses the first
			// position for 51 == 0 and centerPanel otherwise, so with 51 = 1 and 70 = 0 no object
			// exists.
			setRoomItem(14,false);
		}

		//絵中鍵に引っかかっているアイテム
		if(FlagManager.Instance.gimmickFlagNo[71] > 0){
			setRoomItem(15,false);
		}

		//絵中鍵に引っかかっている鍵
		if(FlagManager.Instance.gimmickFlagNo[72] > 0){
			setRoomItem(16,false);
		}

		//電話歯車
		if( (FlagManager.Instance.gimmickFlagNo[53] > 0)||(FlagManager.Instance.gimmickFlagNo[35] > 0) || (FlagManager.Instance.gimmickFlagNo[36] > 0) ){
			// Any of flags 53, 35 or 36 creates the object. Case 17 then picks the name and
			// position in the order 53, 35, 36, so a raised 53 wins over the other two.
			setRoomItem(17,false);
		}

		//表彰状
		if(FlagManager.Instance.gimmickFlagNo[55] == 0 || FlagManager.Instance.gimmickFlagNo[56] > 0){
			// The two conditions match the two branches of case 18 one for one. With 55 = 0 the
			// item is interactive under telCap. With 56 > 0 it sits in deskDrawer3 with its
			// manager and collider off. If both hold, the 55 == 0 branch wins.
			setRoomItem(18,false);
		}

		//霧吹き
		if(FlagManager.Instance.gimmickFlagNo[57] == 0 || FlagManager.Instance.gimmickFlagNo[59] > 0){
			// Same shape as item 18: flag 57 == 0 places the item in deskDrawer3 as an active
			// item. Flag 59 > 0 places it on this object with its three blocks already set to
			// their cleared angle and unclickable.
			setRoomItem(19,false);
		}

		//ランプ燃料
		if(FlagManager.Instance.gimmickFlagNo[66] == 0 || FlagManager.Instance.gimmickFlagNo[67] > 0){
			// Flag 66 == 0 makes the item an active pickup inside boxLeft. Flag 67 > 0 shows it on
			// flowerSmallStand with its manager and collider off.
			setRoomItem(21,false);
		}

		//ブロック
		if(FlagManager.Instance.gimmickFlagNo[79] == 0){
			setRoomItem(22,false);
		}

		//４桁ダイアル攻略後
		if(FlagManager.Instance.gimmickFlagNo[21] > 0){
			// Item 25 is created only after flag 21 is raised, and it has no behaviour component
			// wired in the room branch.
			setRoomItem(25,false);
		}

		//右引き出しプレート
		if(FlagManager.Instance.gimmickFlagNo[69] == 0){
			setRoomItem(26,false);
		}

		//大きいフタ
		if(FlagManager.Instance.gimmickFlagNo[8] > 0 && FlagManager.Instance.gimmickFlagNo[9] == 0){
			// Flag 9 gates both lids, so items 27 and 28 never exist together. Example: flags 8 =
			// 1, 9 = 0 create only item 27. Flags 8 = 1, 9 = 1, 10 = 0 create only item 28. Flag
			// 10 = 1 removes 28 as well.
			setRoomItem(27,false);
		}

		//小さいフタ
		if(FlagManager.Instance.gimmickFlagNo[9] > 0 && FlagManager.Instance.gimmickFlagNo[10] == 0){
			setRoomItem(28,false);
		}

		//カード上
		if(FlagManager.Instance.gimmickFlagNo[75] == 0){
			// Flags 75, 76 and 77 are the same numbers that cases 29 to 31 write into each card's
			// myFlagNo, so a card's test here and the flag it carries stay in step.
			setRoomItem(29,false);
		}

		//カード左
		if(FlagManager.Instance.gimmickFlagNo[76] == 0){
			setRoomItem(30,false);
		}

		//カード右
		if(FlagManager.Instance.gimmickFlagNo[77] == 0){
			setRoomItem(31,false);
		}

		//マジックソリューション
		if(FlagManager.Instance.gimmickFlagNo[80] == 0){
			setRoomItem(32,false);
		}
	}

	//アイテムセット
	public void setRoomItem(int _itemNo,bool _isDlg){

		// One prefab serves both branches. For example, _itemNo 12 loads "RoomItems/item12". Any
		// component fetched below must therefore exist on that prefab whichever branch runs, and
		// the cast expects the loaded asset to be a GameObject.
		GameObject itemPf = (GameObject)Resources.Load ("RoomItems/item"+_itemNo);

		//もしダイアログ上での生成なら
		if (_isDlg) {
			// A new dialog instance replaces the reference in itemObjOnDlg; the room list is not
			// touched in this branch.
			itemObjOnDlg = Instantiate (itemPf);
		} else {
			roomObj = Instantiate (itemPf);//ルーム上でのオブジェ生成
		}

		//もしダイアログ上での生成なら
		if(_isDlg){
			// Most dialog cases follow one pattern. Set itemDialogCamera.fieldOfView to frame the
			// item, disable its room-side component and, for many items, its collider. Then parent
			// it under this object, place it at (0, 0.04, 10) with an item-specific rotation, and
			// put it on the ItemDialog layer. The roomObjId written last is what
			// returnItemObjOnDlg reports.
			switch (_itemNo) {
			case 0://引き出し
				itemDialogCamera.fieldOfView = 6;
				itemObjOnDlg.GetComponent<RoomItem0Manager> ().enabled = false;
				itemObjOnDlg.GetComponent<SphereCollider> ().enabled = false;
				// SetParent with worldPositionStays false keeps the prefab's local values. The
				// next two lines then overwrite world position and world rotation, so the parent's
				// transform does not change the final pose.
				itemObjOnDlg.transform.SetParent (this.transform, false);
				itemObjOnDlg.transform.position = new Vector3 (0, 0.04f, 10);		
				itemObjOnDlg.transform.eulerAngles = new Vector3 (-89.98f, 0, 0);
				// NameToLayer looks the layer up by name each time. If the ItemDialog layer is
				// renamed in project settings it returns -1, which is not a valid layer to assign.
				itemObjOnDlg.layer = LayerMask.NameToLayer ("ItemDialog");
				itemObjOnDlg.GetComponent<RoomItemObjID> ().roomObjId = 0;
				break;
			case 1://魔法陣1
				itemDialogCamera.fieldOfView = 6;
				itemObjOnDlg.GetComponent<RoomItem1Manager> ().enabled = false;
				itemObjOnDlg.GetComponent<BoxCollider> ().enabled = false;
				itemObjOnDlg.transform.SetParent (this.transform, false);
				itemObjOnDlg.transform.position = new Vector3 (0, 0.04f, 10);		
				itemObjOnDlg.transform.eulerAngles = new Vector3(-70,70,60);
				itemObjOnDlg.layer = LayerMask.NameToLayer ("ItemDialog");
				itemObjOnDlg.GetComponent<RoomItemObjID> ().roomObjId = 1;
				break;
			case 2://魔法陣2
				itemDialogCamera.fieldOfView = 6;
				itemObjOnDlg.GetComponent<RoomItem2Manager> ().enabled = false;
				itemObjOnDlg.GetComponent<BoxCollider> ().enabled = false;
				itemObjOnDlg.transform.SetParent (this.transform, false);
				itemObjOnDlg.transform.position = new Vector3 (0, 0.04f, 10);		
				itemObjOnDlg.transform.eulerAngles = new Vector3(-70,70,60);
				itemObjOnDlg.layer = LayerMask.NameToLayer ("ItemDialog");
				itemObjOnDlg.GetComponent<RoomItemObjID> ().roomObjId = 2;
				break;
			case 3://魔法陣3
				itemDialogCamera.fieldOfView = 6;
				itemObjOnDlg.GetComponent<RoomItem3Manager> ().enabled = false;
				itemObjOnDlg.GetComponent<BoxCollider> ().enabled = false;
				itemObjOnDlg.transform.SetParent (this.transform, false);
				itemObjOnDlg.transform.position = new Vector3 (0, 0.04f, 10);		
				itemObjOnDlg.transform.eulerAngles = new Vector3(-70,70,60);
				itemObjOnDlg.layer = LayerMask.NameToLayer ("ItemDialog");
				itemObjOnDlg.GetComponent<RoomItemObjID> ().roomObjId = 3;
				break;
			case 4://ピラミッド
				itemDialogCamera.fieldOfView = 9;
				// The plate button and the child "pilamidTbtn" each get a reference only in the
				// dialog. The room branch instead disables the plate button's item4DManager and
				// collider.
				itemObjOnDlg.GetComponent<RoomItem4Manager> ().plateBtn.GetComponent<item4DManager> ().roomItemManager = this;
				itemObjOnDlg.GetComponent<RoomItem4Manager> ().enabled = false;
				itemObjOnDlg.GetComponent<BoxCollider> ().enabled = false;
				itemObjOnDlg.transform.SetParent (this.transform, false);
				itemObjOnDlg.transform.position = new Vector3 (0, 0.04f, 10);		
				itemObjOnDlg.transform.eulerAngles = new Vector3(-108.854f,-27.16602f,-101.736f);
				itemObjOnDlg.layer = LayerMask.NameToLayer ("ItemDialog");
				// The literal index 8 is applied right after the root was put on ItemDialog by
				// name. Cases 4, 7, 12, 19, 25, 26, 27 and 28 make this same follow-up call.
				itemObjOnDlg.SetLayerRecursively (8);//Item4Dイテムレイヤ指定
				itemObjOnDlg.transform.FindChild ("pilamidTbtn").gameObject.GetComponent<item4DManager> ().itemBoxesManager = itemBoxesManager;//レイヤ指定の後にマネージャ取得しないとバグが出る
				itemObjOnDlg.GetComponent<RoomItemObjID> ().roomObjId = 4;
				break;
			case 5://ピラミッドミニ
				itemDialogCamera.fieldOfView = 8;
				itemObjOnDlg.GetComponent<RoomItem5Manager> ().enabled = false;
				itemObjOnDlg.transform.SetParent (this.transform, false);
				itemObjOnDlg.transform.position = new Vector3 (0, 0.04f, 10);		
				itemObjOnDlg.transform.eulerAngles = new Vector3 (-108.943f,210.519f,-108.997f);
				itemObjOnDlg.layer = LayerMask.NameToLayer ("ItemDialog");
				itemObjOnDlg.GetComponent<RoomItemObjID> ().roomObjId = 5;
				break;
			case 6://ピラミッドベースパーツ
				itemDialogCamera.fieldOfView = 8;
				itemObjOnDlg.GetComponent<RoomItem6Manager> ().enabled = false;
				itemObjOnDlg.GetComponent<BoxCollider> ().enabled = false;
				itemObjOnDlg.transform.SetParent (this.transform, false);
				itemObjOnDlg.transform.position = new Vector3 (0, 0.04f, 10);		
				itemObjOnDlg.transform.eulerAngles = new Vector3 (-108.943f,210.519f,-108.997f);
				itemObjOnDlg.layer = LayerMask.NameToLayer ("ItemDialog");
				itemObjOnDlg.GetComponent<RoomItemObjID> ().roomObjId = 6;
				break;
			case 7://左引き出し上の鍵
				itemDialogCamera.fieldOfView = 7;
				itemObjOnDlg.GetComponent<RoomItem7Manager> ().enabled = false;
				// Flag 12 splits the dialog behaviour. At 0, the BoxColliders on point1 and point2
				// are turned off and no managers are passed. Above 0, the colliders stay on and
				// RoomItem7DManager gets itemBoxesManager and itemManager below.
				if(FlagManager.Instance.gimmickFlagNo[12]==0){
					itemObjOnDlg.GetComponent<RoomItem7DManager> ().point1.GetComponent<BoxCollider> ().enabled = false;
					itemObjOnDlg.GetComponent<RoomItem7DManager> ().point2.GetComponent<BoxCollider> ().enabled = false;
				}
				itemObjOnDlg.transform.SetParent (this.transform, false);
				itemObjOnDlg.transform.position = new Vector3 (0, 0.04f, 10);		
				itemObjOnDlg.transform.eulerAngles = new Vector3 (193.035f,9.17099f,97.745f);
				itemObjOnDlg.layer = LayerMask.NameToLayer ("ItemDialog");
				itemObjOnDlg.SetLayerRecursively (8);//Item7Dイテムレイヤ指定
				if(FlagManager.Instance.gimmickFlagNo[12]>0){
					itemObjOnDlg.GetComponent<RoomItem7DManager> ().itemBoxesManager = itemBoxesManager;//レイヤ指定の後にマネージャ取得しないとバグが出る
					itemObjOnDlg.GetComponent<RoomItem7DManager> ().itemManager = itemManager;
				}
				itemObjOnDlg.GetComponent<RoomItemObjID> ().roomObjId = 7;
				break;
			case 8://フレーム表彰状
				itemDialogCamera.fieldOfView = 7;
				itemObjOnDlg.GetComponent<RoomItem8Manager> ().enabled = false;
				itemObjOnDlg.GetComponent<BoxCollider> ().enabled = false;
				itemObjOnDlg.transform.SetParent (this.transform, false);
				itemObjOnDlg.transform.position = new Vector3 (0, 0.04f, 10);		
				itemObjOnDlg.transform.eulerAngles = new Vector3 (-21.967f,-171.351f,-83.968f);
				itemObjOnDlg.layer = LayerMask.NameToLayer ("ItemDialog");
				itemObjOnDlg.GetComponent<RoomItemObjID> ().roomObjId = 8;
				break;
			case 9://金の額縁
				itemDialogCamera.fieldOfView = 7;
				itemObjOnDlg.GetComponent<RoomItem9Manager> ().enabled = false;
				itemObjOnDlg.GetComponent<BoxCollider> ().enabled = false;
				itemObjOnDlg.transform.SetParent (this.transform, false);
				itemObjOnDlg.transform.position = new Vector3 (0, 0.04f, 10);		
				itemObjOnDlg.transform.eulerAngles = new Vector3 (201.587f,17.77899f,103.992f);
				itemObjOnDlg.layer = LayerMask.NameToLayer ("ItemDialog");
				itemObjOnDlg.GetComponent<RoomItemObjID> ().roomObjId = 9;
				break;
			case 10://左引き出し中のカギ
				itemDialogCamera.fieldOfView = 7;
				itemObjOnDlg.GetComponent<RoomItem10Manager> ().enabled = false;
				itemObjOnDlg.GetComponent<BoxCollider> ().enabled = false;
				itemObjOnDlg.transform.SetParent (this.transform, false);
				itemObjOnDlg.transform.position = new Vector3 (0, 0.04f, 10);		
				itemObjOnDlg.transform.eulerAngles = new Vector3 (-127.232f,-119.012f,118.362f);
				itemObjOnDlg.layer = LayerMask.NameToLayer ("ItemDialog");
				itemObjOnDlg.GetComponent<RoomItemObjID> ().roomObjId = 10;
				break;
			case 11://左引き出しのプレート
				itemDialogCamera.fieldOfView = 5;
				itemObjOnDlg.GetComponent<RoomItem11Manager> ().enabled = false;
				itemObjOnDlg.transform.SetParent (this.transform, false);
				itemObjOnDlg.transform.position = new Vector3 (0, 0.04f, 10);		
				itemObjOnDlg.transform.eulerAngles = new Vector3 (-114.575f,24.95f,-19.46198f);
				itemObjOnDlg.layer = LayerMask.NameToLayer ("ItemDialog");
				// For items 11 and 12 the dialog uses the D component and disables the plain
				// RoomItemNManager, while the room branch does the reverse.
				itemObjOnDlg.GetComponent<RoomItem11DManager> ().itemManager = itemManager;//4桁ダイアルのシーン初期化で必要
				itemObjOnDlg.GetComponent<RoomItemObjID> ().roomObjId = 11;
				break;
			case 12://４桁ダイアル
				itemDialogCamera.fieldOfView = 5;
				itemObjOnDlg.GetComponent<RoomItem12Manager> ().enabled = false;
				itemObjOnDlg.transform.SetParent (this.transform, false);
				itemObjOnDlg.transform.position = new Vector3 (0, 0.04f, 10);		
				itemObjOnDlg.transform.eulerAngles = new Vector3 (-114.575f,24.95f,-19.46198f);
				itemObjOnDlg.layer = LayerMask.NameToLayer ("ItemDialog");
				itemObjOnDlg.SetLayerRecursively (8);//Item7Dイテムレイヤ指定
				itemObjOnDlg.GetComponent<RoomItem12DManager> ().itemManager = itemManager;//4桁ダイアルのシーン初期化で必要
				itemObjOnDlg.GetComponent<RoomItemObjID> ().roomObjId = 12;
				break;
			case 13://枝
				itemDialogCamera.fieldOfView = 25;
				itemObjOnDlg.GetComponent<RoomItem13Manager> ().enabled = false;
				itemObjOnDlg.GetComponent<BoxCollider> ().enabled = false;
				itemObjOnDlg.transform.SetParent (this.transform, false);
				itemObjOnDlg.transform.position = new Vector3 (0, 0.04f, 10);		
				itemObjOnDlg.transform.eulerAngles = new Vector3 (-40.105f,135.866f,-102.643f);
				itemObjOnDlg.layer = LayerMask.NameToLayer ("ItemDialog");
				itemObjOnDlg.GetComponent<RoomItemObjID> ().roomObjId = 13;
				break;
			case 14://絵中鍵
				itemDialogCamera.fieldOfView = 10;
				itemObjOnDlg.GetComponent<RoomItem14Manager> ().enabled = false;
				itemObjOnDlg.GetComponent<BoxCollider> ().enabled = false;
				itemObjOnDlg.transform.SetParent (this.transform, false);
				itemObjOnDlg.transform.position = new Vector3 (0, 0.04f, 10);		
				itemObjOnDlg.transform.eulerAngles = new Vector3(-64.55901f,77.82101f,123.048f);
				itemObjOnDlg.layer = LayerMask.NameToLayer ("ItemDialog");
				itemObjOnDlg.GetComponent<RoomItemObjID> ().roomObjId = 14;
				break;
			case 15://絵中鍵に引っかかっているアイテム
				itemDialogCamera.fieldOfView = 10;
				itemObjOnDlg.transform.SetParent (this.transform, false);
				itemObjOnDlg.transform.position = new Vector3 (0, 0.04f, 10);		
				itemObjOnDlg.transform.eulerAngles = new Vector3(-64.55901f,77.82101f,123.048f);
				itemObjOnDlg.layer = LayerMask.NameToLayer ("ItemDialog");
				itemObjOnDlg.GetComponent<RoomItemObjID> ().roomObjId = 15;
				break;
			case 16://絵中鍵に引っかかっている鍵
				itemDialogCamera.fieldOfView = 10;
				itemObjOnDlg.transform.SetParent (this.transform, false);
				itemObjOnDlg.transform.position = new Vector3 (0, 0.04f, 10);		
				itemObjOnDlg.transform.eulerAngles = new Vector3(-27.306f,21.066f,201.197f);
				itemObjOnDlg.layer = LayerMask.NameToLayer ("ItemDialog");
				itemObjOnDlg.GetComponent<RoomItemObjID> ().roomObjId = 16;
				break;
			case 17://電話歯車 or 電話受話器 or 電話機
				itemDialogCamera.fieldOfView = 25;
				itemObjOnDlg.transform.SetParent (this.transform, false);
				itemObjOnDlg.transform.position = new Vector3 (0, 0.04f, 10);		
				itemObjOnDlg.transform.eulerAngles = new Vector3 (20.73f,390.94f,32.704f);
				itemObjOnDlg.layer = LayerMask.NameToLayer ("ItemDialog");
				itemObjOnDlg.GetComponent<RoomItemObjID> ().roomObjId = 17;
				break;
			case 18://表彰状
				itemDialogCamera.fieldOfView = 7;
				itemObjOnDlg.GetComponent<RoomItem18Manager> ().enabled = false;
				itemObjOnDlg.GetComponent<BoxCollider> ().enabled = false;
				itemObjOnDlg.transform.SetParent (this.transform, false);
				itemObjOnDlg.transform.position = new Vector3 (0, 0.04f, 10);		
				itemObjOnDlg.transform.eulerAngles = new Vector3(-70,70,60);
				itemObjOnDlg.layer = LayerMask.NameToLayer ("ItemDialog");
				itemObjOnDlg.GetComponent<RoomItemObjID> ().roomObjId = 18;
				break;
			case 19://霧吹き
				//文字置き換え前
				if (FlagManager.Instance.gimmickFlagNo[58] > 0) {
					// Flag 58 picks the framing: FOV 8 with rotation (180, 0, 90), or FOV 20 with
					// (-60, 70, 30). These angles are set before SetParent with worldPositionStays
					// false, so they are kept as local rotation under this object, unlike the
					// cases that set rotation after parenting.
					itemDialogCamera.fieldOfView = 8;					
					itemObjOnDlg.transform.eulerAngles = new Vector3 (180, 0, 90);
				} else {
					itemDialogCamera.fieldOfView = 20;
					itemObjOnDlg.transform.eulerAngles = new Vector3 (-60, 70, 30);
				}
				itemObjOnDlg.GetComponent<RoomItem19Manager> ().enabled = false;
				itemObjOnDlg.transform.SetParent (this.transform, false);
				itemObjOnDlg.transform.position = new Vector3 (0, 0.04f, 10);		
				itemObjOnDlg.layer = LayerMask.NameToLayer ("ItemDialog");
				itemObjOnDlg.SetLayerRecursively (8);
				//ブロックコントローラ初期化
				itemObjOnDlg.GetComponent<RoomItem19DManager>().blocks[0].GetComponent<RoomItem19DblockController>().gameMainManager = gameMainManager;
				itemObjOnDlg.GetComponent<RoomItem19DManager>().blocks[1].GetComponent<RoomItem19DblockController>().gameMainManager = gameMainManager;
				itemObjOnDlg.GetComponent<RoomItem19DManager>().blocks[2].GetComponent<RoomItem19DblockController>().gameMainManager = gameMainManager;
				//ルームアイテムマネージャーも初期化
				itemObjOnDlg.GetComponent<RoomItem19DManager>().gameMainManager = gameMainManager;
				itemObjOnDlg.GetComponent<RoomItem19DManager>().itemBoxesManager = itemBoxesManager;
				itemObjOnDlg.GetComponent<RoomItem19DManager>().roomItemManager = this;
				itemObjOnDlg.GetComponent<RoomItemObjID> ().roomObjId = 19;
				break;
			case 20://ランプ上下

				break;
			case 21://ランプ燃料
				itemDialogCamera.fieldOfView = 15;
				itemObjOnDlg.GetComponent<RoomItem21Manager> ().enabled = false;
				itemObjOnDlg.GetComponent<BoxCollider> ().enabled = false;
				itemObjOnDlg.transform.SetParent (this.transform, false);
				itemObjOnDlg.transform.position = new Vector3 (0, 0.04f, 10);		
				itemObjOnDlg.transform.eulerAngles = new Vector3 (-38.593f,-150.017f,39.498f);
				itemObjOnDlg.layer = LayerMask.NameToLayer ("ItemDialog");
				itemObjOnDlg.GetComponent<RoomItemObjID> ().roomObjId = 21;
				break;
			case 22://ブロック
				itemDialogCamera.fieldOfView = 6;
				itemObjOnDlg.GetComponent<RoomItem22Manager> ().enabled = false;
				itemObjOnDlg.GetComponent<BoxCollider> ().enabled = false;
				itemObjOnDlg.transform.SetParent (this.transform, false);
				itemObjOnDlg.transform.position = new Vector3 (0, 0.04f, 10);		
				itemObjOnDlg.transform.eulerAngles = new Vector3(-70,70,60);
				itemObjOnDlg.layer = LayerMask.NameToLayer ("ItemDialog");
				itemObjOnDlg.GetComponent<RoomItemObjID> ().roomObjId = 22;
				break;
			case 23://ランプマップ

				break;
			case 24://フラグリー

				break;
			// Item 25 in the dialog has no component or collider disabled and receives no
			// references; it is only posed and given its id.
			case 25://4桁ダイアル(クリア後)
				itemDialogCamera.fieldOfView = 5;
				itemObjOnDlg.transform.SetParent (this.transform, false);
				itemObjOnDlg.transform.position = new Vector3 (0, 0.04f, 10);		
				itemObjOnDlg.transform.eulerAngles = new Vector3 (-114.575f,24.95f,-19.46198f);
				itemObjOnDlg.layer = LayerMask.NameToLayer ("ItemDialog");
				itemObjOnDlg.SetLayerRecursively (8);//Item7Dイテムレイヤ指定
				itemObjOnDlg.GetComponent<RoomItemObjID> ().roomObjId = 25;
				break;
			case 26://枝
				itemDialogCamera.fieldOfView = 10;
				itemObjOnDlg.GetComponent<RoomItem26Manager> ().enabled = false;
				itemObjOnDlg.transform.SetParent (this.transform, false);
				itemObjOnDlg.transform.position = new Vector3 (0, 0.04f, 10);		
				itemObjOnDlg.transform.eulerAngles = new Vector3 (-139.033f,-128.979f,-8.614014f);
				itemObjOnDlg.layer = LayerMask.NameToLayer ("ItemDialog");
				itemObjOnDlg.SetLayerRecursively (8);
				itemObjOnDlg.GetComponent<RoomItem26DManager> ().itemManager = itemManager;
				itemObjOnDlg.GetComponent<RoomItemObjID> ().roomObjId = 26;
				break;
			case 27://大きいフタ
				itemDialogCamera.fieldOfView = 20;
				itemObjOnDlg.transform.SetParent (this.transform, false);
				// Item 27 sits slightly higher than the usual 0.04 and keeps all its components
				// enabled.
				itemObjOnDlg.transform.position = new Vector3 (0, 0.1f, 10);		
				itemObjOnDlg.transform.eulerAngles = new Vector3 (180,0,0);
				itemObjOnDlg.layer = LayerMask.NameToLayer ("ItemDialog");
				itemObjOnDlg.SetLayerRecursively (8);//Item7Dイテムレイヤ指定
				itemObjOnDlg.GetComponent<RoomItemObjID>().roomObjId = 27;
				break;
			case 28://小さいフタ
				itemDialogCamera.fieldOfView = 8;
				itemObjOnDlg.GetComponent<RoomItem28Manager> ().enabled = false;
				itemObjOnDlg.GetComponent<BoxCollider> ().enabled = false;
				itemObjOnDlg.transform.SetParent (this.transform, false);
				itemObjOnDlg.transform.position = new Vector3 (0, 0.04f, 10);		
				itemObjOnDlg.transform.eulerAngles = new Vector3 (105.183f,25.18799f,10.795f);
				// Unlike cases 4 and 7, itemManager is handed over here before the layer change.
				itemObjOnDlg.GetComponent<RoomItem28DManager> ().itemManager = itemManager;
				itemObjOnDlg.layer = LayerMask.NameToLayer ("ItemDialog");
				itemObjOnDlg.SetLayerRecursively (8);//Item7Dイテムレイヤ指定
				// When flag 11 is above 0, the lockParts object on RoomItem28DManager is hidden
				// for the dialog view.
				if(FlagManager.Instance.gimmickFlagNo[11]>0){
					itemObjOnDlg.GetComponent<RoomItem28DManager> ().lockParts.SetActive (false);
				}
				itemObjOnDlg.GetComponent<RoomItemObjID>().roomObjId = 28;
				break;
			case 29://カード上
				itemDialogCamera.fieldOfView = 13;
				// The three cards share FOV 13 and the same rotation; only the prefab and id
				// differ.
				itemObjOnDlg.GetComponent<RoomItemCardManager> ().enabled = false;//取得できない
				itemObjOnDlg.transform.SetParent (this.transform, false);
				itemObjOnDlg.transform.position = new Vector3 (0, 0.04f, 10);		
				itemObjOnDlg.transform.eulerAngles = new Vector3(-13.995f,191.08f,15.744f);
				itemObjOnDlg.layer = LayerMask.NameToLayer ("ItemDialog");
				itemObjOnDlg.GetComponent<RoomItemObjID> ().roomObjId = 29;
				break;
			case 30://カード左
				itemDialogCamera.fieldOfView = 13;
				itemObjOnDlg.GetComponent<RoomItemCardManager> ().enabled = false;//取得できない
				itemObjOnDlg.transform.SetParent (this.transform, false);
				itemObjOnDlg.transform.position = new Vector3 (0, 0.04f, 10);		
				itemObjOnDlg.transform.eulerAngles = new Vector3(-13.995f,191.08f,15.744f);
				itemObjOnDlg.layer = LayerMask.NameToLayer ("ItemDialog");
				itemObjOnDlg.GetComponent<RoomItemObjID> ().roomObjId = 30;
				break;
			case 31://カード右
				itemDialogCamera.fieldOfView = 13;
				itemObjOnDlg.GetComponent<RoomItemCardManager> ().enabled = false;//取得できない
				itemObjOnDlg.transform.SetParent (this.transform, false);
				itemObjOnDlg.transform.position = new Vector3 (0, 0.04f, 10);		
				itemObjOnDlg.transform.eulerAngles = new Vector3(-13.995f,191.08f,15.744f);
				itemObjOnDlg.layer = LayerMask.NameToLayer ("ItemDialog");
				itemObjOnDlg.GetComponent<RoomItemObjID> ().roomObjId = 31;
				break;
			case 32://マジックソリューション
				itemDialogCamera.fieldOfView = 8;
				itemObjOnDlg.GetComponent<RoomItem32Manager> ().enabled = false;
				itemObjOnDlg.transform.SetParent (this.transform, false);
				itemObjOnDlg.transform.position = new Vector3 (0, 0.04f, 10);		
				itemObjOnDlg.transform.eulerAngles = new Vector3 (-11.246f,185.671f,3.427f);
				itemObjOnDlg.layer = LayerMask.NameToLayer ("ItemDialog");
				itemObjOnDlg.GetComponent<RoomItemObjID> ().roomObjId = 32;
				break;
			}
		} else {
			//ルーム内でのオブジェ生成
			switch (_itemNo) {
			// Room cases follow their own pattern. Parent the instance, set its world pose, and
			// give a local scale of 1 when the parent is not this object. Then pass manager
			// references to the room-side component and write roomObjId equal to the item number.
			case 0://引き出し
				roomObj.transform.SetParent (this.transform, false);

				// From InitialSetUp flag 0 is always 0 here, so the first pose is used. If neither
				// test holds, the prefab's local transform under this object is kept.
				if(FlagManager.Instance.gimmickFlagNo[0]==0){
					roomObj.transform.position = new Vector3 (-3.53f, 1.161f, 0.2f);
					roomObj.transform.eulerAngles = new Vector3 (-90, 0, 0);
				}else if(FlagManager.Instance.gimmickFlagNo[2]>0){
					// Renaming replaces the "(Clone)" suffix that Instantiate adds. Other cases
					// give fixed names too, such as key1, frame3, telephoneGear or item22.
					roomObj.name = "amidaBall";
					roomObj.transform.position = new Vector3 (0.9548f,1.606f,5.0926f);
					roomObj.transform.eulerAngles = new Vector3 (-90,0, 0);
				}

				roomObj.GetComponent<RoomItem0Manager> ().gameMainManager = gameMainManager;
				roomObj.GetComponent<RoomItem0Manager> ().itemManager = itemManager;
				roomObj.GetComponent<RoomItem0Manager> ().mainCameraManager = mainCameraManager;
				roomObj.GetComponent<RoomItem0Manager> ().roomItemManager = this;
				roomObj.GetComponent<RoomItemObjID> ().roomObjId = 0;
				break;
			case 1://魔法陣1
				roomObj.transform.SetParent (this.transform, false);
				roomObj.name = "key1";
				// Items 1, 2 and 3 share x, y and rotation and differ only in z (4.6512, 4.49156,
				// 4.3263), which lines them up in a row about 0.16 apart.
				roomObj.transform.position = new Vector3 (3.9979f,1.759f,4.6512f);
				roomObj.transform.eulerAngles = new Vector3(-90,0,90);
				roomObj.GetComponent<RoomItem1Manager> ().gameMainManager = gameMainManager;
				roomObj.GetComponent<RoomItem1Manager> ().itemManager = itemManager;
				roomObj.GetComponent<RoomItem1Manager> ().mainCameraManager = mainCameraManager;
				roomObj.GetComponent<RoomItem1Manager> ().signalObjManager = signalObjManager;
				roomObj.GetComponent<RoomItem1Manager> ().roomItemManager = this;
				roomObj.GetComponent<RoomItemObjID> ().roomObjId = 1;
				break;
			case 2://魔法陣2
				roomObj.transform.SetParent (this.transform, false);
				roomObj.name = "key2";
				roomObj.transform.position = new Vector3 (3.9979f,1.759f,4.49156f);
				roomObj.transform.eulerAngles = new Vector3(-90,0,90);
				roomObj.GetComponent<RoomItem2Manager> ().gameMainManager = gameMainManager;
				roomObj.GetComponent<RoomItem2Manager> ().itemManager = itemManager;
				roomObj.GetComponent<RoomItem2Manager> ().mainCameraManager = mainCameraManager;
				roomObj.GetComponent<RoomItem2Manager> ().signalObjManager = signalObjManager;
				roomObj.GetComponent<RoomItem2Manager> ().roomItemManager = this;
				roomObj.GetComponent<RoomItemObjID> ().roomObjId = 2;
				break;
			case 3://魔法陣3
				roomObj.transform.SetParent (this.transform, false);
				roomObj.name = "key3";
				roomObj.transform.position = new Vector3 (3.9979f,1.759f,4.3263f);
				roomObj.transform.eulerAngles = new Vector3(-90,0,90);
				roomObj.GetComponent<RoomItem3Manager> ().gameMainManager = gameMainManager;
				roomObj.GetComponent<RoomItem3Manager> ().itemManager = itemManager;
				roomObj.GetComponent<RoomItem3Manager> ().mainCameraManager = mainCameraManager;
				roomObj.GetComponent<RoomItem3Manager> ().signalObjManager = signalObjManager;
				roomObj.GetComponent<RoomItem3Manager> ().roomItemManager = this;
				roomObj.GetComponent<RoomItemObjID> ().roomObjId = 3;
				break;
			case 4://ピラミッド
				roomObj.transform.SetParent (this.transform, false);

				//初期表示時フラグによって、ピラミッド姿勢をかえる。
				roomObj.GetComponent<RoomItem4Manager>().plateBtn.GetComponent<item4DManager> ().enabled = false;		
				roomObj.GetComponent<RoomItem4Manager>().plateBtn.GetComponent<BoxCollider> ().enabled = false;

				// Flag 5 picks the pose. Above 0 gives y 1.05591 with a 30 degree z turn.
				// Otherwise y 1.05441 with rotation (-89.98, 0, 0).
				if(FlagManager.Instance.gimmickFlagNo[5]>0){
					roomObj.transform.position = new Vector3 (1.399082f,1.05591f,5.090567f);
					roomObj.transform.eulerAngles = new Vector3(-90,0,30);
				}else{
					roomObj.transform.position = new Vector3 (1.399082f,1.05441f,5.090567f);
					roomObj.transform.eulerAngles = new Vector3(-89.98f,0,0);
				}

				roomObj.GetComponent<RoomItem4Manager> ().gameMainManager = gameMainManager;
				roomObj.GetComponent<RoomItem4Manager> ().itemManager = itemManager;
				roomObj.GetComponent<RoomItem4Manager> ().mainCameraManager = mainCameraManager;
				roomObj.GetComponent<RoomItem4Manager> ().roomItemManager = this;//フォーカスエフェクトの再読み込みに利用
				roomObj.GetComponent<RoomItemObjID> ().roomObjId = 4;
				break;
			case 5://ピラミッドミニ
				// Item 5 is parented to pgiimickPlate3 and is only created by callers other than
				// InitialSetUp.
				roomObj.transform.SetParent (pgiimickPlate3, false);
				roomObj.transform.position = new Vector3 (2.6858f,2.1266f,5.3941f);
				roomObj.transform.eulerAngles = new Vector3 (-270,180,-90);
				// A local scale of 1 under a parent means the item takes on that parent's world
				// scale.
				roomObj.transform.localScale = new Vector3 (1,1,1);
				roomObj.GetComponent<RoomItem5Manager> ().gameMainManager = gameMainManager;
				roomObj.GetComponent<RoomItem5Manager> ().itemManager = itemManager;
				roomObj.GetComponent<RoomItem5Manager> ().mainCameraManager = mainCameraManager;
				roomObj.GetComponent<RoomItem5Manager> ().roomItemManager = this;
				roomObj.GetComponent<RoomItemObjID> ().roomObjId = 5;
				break;
			case 6://ピラミッドベースパーツ
				roomObj.transform.SetParent (boxR, false);

				roomObj.transform.position = new Vector3 (-3.37f,1.3366f,-2.4665f);
				roomObj.transform.eulerAngles = new Vector3 (0,120,90);
				roomObj.transform.localScale = new Vector3 (1,1,1);

				roomObj.GetComponent<RoomItem6Manager> ().gameMainManager = gameMainManager;
				roomObj.GetComponent<RoomItem6Manager> ().itemManager = itemManager;
				roomObj.GetComponent<RoomItem6Manager> ().mainCameraManager = mainCameraManager;
				roomObj.GetComponent<RoomItem6Manager> ().roomItemManager = this;
				roomObj.GetComponent<RoomItemObjID> ().roomObjId = 6;
				break;
			case 7://左引き出し上の鍵
				// The key's D component is disabled and no manager references are passed. Its
				// parent and height depend on flags 16 and 52 in the same order InitialSetUp tests
				// them.
				roomObj.GetComponent<RoomItem7DManager> ().enabled = false;

				//ボックス取得後とそうでないときで初期表示場所が違うぞ
				if(FlagManager.Instance.gimmickFlagNo[16]>0){
					roomObj.transform.SetParent (deskDrawer1, false);
					roomObj.transform.position = new Vector3 (-3.16562f,0.8746f,1.6044f);
					roomObj.transform.eulerAngles = new Vector3 (180,-90,90);
					roomObj.transform.localScale = new Vector3 (1,1,1);
				}else if(FlagManager.Instance.gimmickFlagNo[52]>0){
					roomObj.transform.SetParent (deskDrawer2, false);
					roomObj.transform.position = new Vector3 (-3.16562f,0.5979f,1.6044f);
					roomObj.transform.eulerAngles = new Vector3 (180,-90,90);
					roomObj.transform.localScale = new Vector3 (1,1,1);
				}
				roomObj.GetComponent<RoomItemObjID> ().roomObjId = 7;
				break;
			case 8://フレーム表彰状
				roomObj.transform.SetParent (this.transform, false);
				roomObj.transform.position = new Vector3 (1.3978f,1.0302f,5.104f);
				roomObj.transform.eulerAngles = new Vector3 (-90,0,-90);
				roomObj.GetComponent<RoomItem8Manager> ().gameMainManager = gameMainManager;
				roomObj.GetComponent<RoomItem8Manager> ().itemManager = itemManager;
				roomObj.GetComponent<RoomItem8Manager> ().mainCameraManager = mainCameraManager;
				roomObj.GetComponent<RoomItem8Manager> ().roomItemManager = this;
				roomObj.GetComponent<RoomItemObjID> ().roomObjId = 8;
				break;
			case 9://金の額縁
				roomObj.transform.SetParent (figBox4btm, false);
				roomObj.name = "frame3";
				roomObj.transform.position = new Vector3 (-3.388f,2.0145f,-2.4807f);
				roomObj.transform.eulerAngles = new Vector3 (90,30,0);
				roomObj.transform.localScale = new Vector3 (1,1,1);
				roomObj.GetComponent<RoomItem9Manager> ().gameMainManager = gameMainManager;
				roomObj.GetComponent<RoomItem9Manager> ().itemManager = itemManager;
				roomObj.GetComponent<RoomItem9Manager> ().mainCameraManager = mainCameraManager;
				roomObj.GetComponent<RoomItem9Manager> ().roomItemManager = this;
				roomObj.GetComponent<RoomItemObjID> ().roomObjId = 9;
				break;
			case 10://左引き出し中のカギ
				// With flag 17 raised the key is still created but cannot be hit through its
				// BoxCollider.
				if(FlagManager.Instance.gimmickFlagNo[17]>0){				
					roomObj.GetComponent<BoxCollider> ().enabled = false;
				}

				// Flag 19 decides the place. Above 0, the key goes under this object at (1.4185,
				// 1.023, 5.0711). Otherwise it goes into deskDrawer1 and follows that drawer.
				if(FlagManager.Instance.gimmickFlagNo[19]>0){
					roomObj.transform.SetParent (this.transform, false);
					roomObj.transform.position = new Vector3 (1.4185f,1.023f,5.0711f);
					roomObj.transform.eulerAngles = new Vector3 (90,0,180);
				}else{					
					roomObj.transform.SetParent (deskDrawer1, false);
					roomObj.transform.position = new Vector3 (-3.417f,0.7776217f,1.3067f);
					roomObj.transform.eulerAngles = new Vector3 (0,-60,90);
					roomObj.transform.localScale = new Vector3 (1,1,1);
				}
				roomObj.GetComponent<RoomItem10Manager> ().gameMainManager = gameMainManager;
				roomObj.GetComponent<RoomItem10Manager> ().itemManager = itemManager;
				roomObj.GetComponent<RoomItem10Manager> ().mainCameraManager = mainCameraManager;
				roomObj.GetComponent<RoomItem10Manager> ().roomItemManager = this;
				roomObj.GetComponent<RoomItemObjID> ().roomObjId = 10;
				break;
			case 11://左引き出しのプレート
				// The plate's D component, which the dialog uses, is switched off for the room
				// copy.
				roomObj.GetComponent<RoomItem11DManager> ().enabled = false;
				roomObj.transform.SetParent (deskDrawer1, false);
				roomObj.transform.position = new Vector3 (-3.468f,0.7895805f,1.519f);
				roomObj.transform.eulerAngles = new Vector3 (-90,0,0);
				roomObj.transform.localScale = new Vector3 (1,1,1);
				roomObj.GetComponent<RoomItem11Manager> ().gameMainManager = gameMainManager;
				roomObj.GetComponent<RoomItem11Manager> ().itemManager = itemManager;
				roomObj.GetComponent<RoomItem11Manager> ().mainCameraManager = mainCameraManager;
				roomObj.GetComponent<RoomItem11Manager> ().roomItemManager = this;
				roomObj.GetComponent<RoomItemObjID> ().roomObjId = 11;
				break;
			case 12://４桁ダイアル
				roomObj.GetComponent<RoomItem12DManager> ().enabled = false;
				// Parenting under pilamidBaseParts makes the dial move with that part, and only
				// this item receives pilamidHoleManager.
				roomObj.transform.SetParent (pilamidBaseParts, false);
				roomObj.transform.position = new Vector3 (1.382837f,1.015386f,5.105292f);
				roomObj.transform.eulerAngles = new Vector3 (-90,0,0);
				roomObj.transform.localScale = new Vector3 (1,1,1);
				roomObj.GetComponent<RoomItem12Manager> ().gameMainManager = gameMainManager;
				roomObj.GetComponent<RoomItem12Manager> ().itemManager = itemManager;
				roomObj.GetComponent<RoomItem12Manager> ().mainCameraManager = mainCameraManager;
				roomObj.GetComponent<RoomItem12Manager> ().roomItemManager = this;
				roomObj.GetComponent<RoomItem12Manager> ().pilamidHoleManager = pilamidHoleManager;
				roomObj.GetComponent<RoomItemObjID> ().roomObjId = 12;
				break;
			case 13://枝
				roomObj.transform.SetParent (this.transform, false);
				roomObj.transform.position = new Vector3 (-3.637187f,2.231157f,5.615041f);
				roomObj.transform.eulerAngles = new Vector3 (-36.529f,90,-90);
				roomObj.GetComponent<RoomItem13Manager> ().gameMainManager = gameMainManager;
				roomObj.GetComponent<RoomItem13Manager> ().itemManager = itemManager;
				roomObj.GetComponent<RoomItem13Manager> ().mainCameraManager = mainCameraManager;
				roomObj.GetComponent<RoomItem13Manager> ().roomItemManager = this;
				roomObj.GetComponent<RoomItemObjID> ().roomObjId = 13;
				break;
			case 14://絵中鍵
				//フラグによって位置を調整
				if(FlagManager.Instance.gimmickFlagNo[51] == 0){					
					roomObj.transform.SetParent (this.transform, false);
					roomObj.transform.position = new Vector3 (-4.1174f,2.0959f,3.462f);
					roomObj.transform.eulerAngles = new Vector3 (0,0,110);
				}else if(FlagManager.Instance.gimmickFlagNo[70] > 0){
					roomObj.transform.SetParent (centerPanel, false);
					roomObj.transform.position = new Vector3 (0.1495f,1.2722f,-3.1324f);
					roomObj.transform.eulerAngles = new Vector3 (-90,0,0);
					roomObj.transform.localScale = new Vector3 (1,1,1);
				}

				roomObj.GetComponent<RoomItem14Manager> ().gameMainManager = gameMainManager;
				roomObj.GetComponent<RoomItem14Manager> ().itemManager = itemManager;
				roomObj.GetComponent<RoomItem14Manager> ().mainCameraManager = mainCameraManager;
				roomObj.GetComponent<RoomItem14Manager> ().roomItemManager = this;
				roomObj.GetComponent<RoomItemObjID> ().roomObjId = 14;
				break;
			case 15://絵中鍵に引っかかっているアイテム
				// Items 15 and 16 get no behaviour references, only a pose under centerPanel and
				// an id.
				roomObj.transform.SetParent (centerPanel, false);
				roomObj.transform.position = new Vector3 (-0.1551f,1.2735f,-3.1315f);
				roomObj.transform.eulerAngles = new Vector3 (-90,0,0);
				roomObj.transform.localScale = new Vector3 (1,1,1);
				roomObj.GetComponent<RoomItemObjID> ().roomObjId = 15;
				break;
			case 16://絵中鍵に引っかかっている鍵
				roomObj.transform.SetParent (centerPanel, false);
				roomObj.name = "item16";

				//向きがフラグによって違うぞ
				roomObj.transform.position = new Vector3 (-0.0036f,1.1311f,-3.1158f);
				// Flag 73 flips the key by 90 degrees on x: 135 while the flag is 0, 45 once it is
				// raised.
				if (FlagManager.Instance.gimmickFlagNo [73] == 0) {
					roomObj.transform.eulerAngles = new Vector3 (135, -90, -90);
				} else {
					roomObj.transform.eulerAngles = new Vector3 (45,-90,-90);
				}
				roomObj.transform.localScale = new Vector3 (1,1,1);
				roomObj.GetComponent<RoomItemObjID> ().roomObjId = 16;
				break;
			case 17://電話歯車
				roomObj.transform.SetParent (this.transform, false);
				//状態によって初期位置を調整
				if( FlagManager.Instance.gimmickFlagNo[53] > 0 ){//電話受話器
					roomObj.name = "telephoneGear";
					roomObj.transform.position = new Vector3 (-3.8202f,1.69386f,-0.4801f);
					roomObj.transform.eulerAngles = new Vector3 (0,270,0);
				}else if(FlagManager.Instance.gimmickFlagNo[35] > 0){//魔法陣左
					roomObj.name = "mhLeftGear";
					roomObj.transform.position = new Vector3 (2.315511f,1.2555f,-2.494673f);
					roomObj.transform.eulerAngles = new Vector3 (0,180,0);
				}else if (FlagManager.Instance.gimmickFlagNo[36] > 0) {//魔法陣右奥
					roomObj.name = "mhRightGear";
					roomObj.transform.position = new Vector3 (-2.2945f,1.2555f,-2.494673f);
					roomObj.transform.eulerAngles = new Vector3 (0,180,0);
				}
				roomObj.GetComponent<RoomItemObjID> ().roomObjId = 17;
				break;
			case 18://表彰状
				//初期状態で配置場所が違うよ
				if(FlagManager.Instance.gimmickFlagNo[55] == 0){//マット外
					roomObj.transform.SetParent (telCap, false);
					roomObj.transform.position = new Vector3 (-3.932784f,1.804228f,-0.719606f);
					roomObj.transform.eulerAngles = new Vector3 (0,0,0);
					roomObj.transform.localScale = new Vector3 (1,1,1);

					roomObj.GetComponent<RoomItem18Manager> ().gameMainManager = gameMainManager;
					roomObj.GetComponent<RoomItem18Manager> ().itemManager = itemManager;
					roomObj.GetComponent<RoomItem18Manager> ().mainCameraManager = mainCameraManager;
					roomObj.GetComponent<RoomItem18Manager> ().roomItemManager = this;
				}else if(FlagManager.Instance.gimmickFlagNo[56] > 0){//結果発表後
					// In this branch the manager is off, the collider is off and no references are
					// passed.
					roomObj.GetComponent<RoomItem18Manager> ().enabled = false;
					roomObj.GetComponent<BoxCollider> ().enabled = false;
					roomObj.transform.SetParent (deskDrawer3, false);
					roomObj.transform.position = new Vector3 (-3.1388f,0.3366f,1.4208f);
					roomObj.transform.eulerAngles = new Vector3 (-90,0,0);
					roomObj.transform.localScale = new Vector3 (1,1,1);
				}
				roomObj.GetComponent<RoomItemObjID> ().roomObjId = 18;
				break;
			case 19://霧吹き
				// The room copy disables its D component; RoomItem19Manager stays active in both
				// placements.
				roomObj.GetComponent<RoomItem19DManager> ().enabled = false;
				//初期状態で配置場所が違うよ
				if(FlagManager.Instance.gimmickFlagNo[57] == 0){
					roomObj.transform.SetParent (deskDrawer3, false);
					roomObj.transform.position = new Vector3 (-3.395f,0.2573f,1.41f);
					roomObj.transform.eulerAngles = new Vector3 (-90,20,0);
					roomObj.transform.localScale = new Vector3 (1,1,1);
				}else if(FlagManager.Instance.gimmickFlagNo[59] > 0){
					roomObj.transform.SetParent (this.transform, false);
					roomObj.transform.position = new Vector3 (-3.6677f,1.2419f,1.4802f);
					roomObj.transform.eulerAngles = new Vector3 (-90,0,0);
						
					// Cleared angles are applied to all three blocks before their colliders are
					// turned off.
					roomObj.GetComponent<RoomItem19Manager>().blocks[0].GetComponent<RoomItem19DblockController>().setClearedBlockAngle();
					roomObj.GetComponent<RoomItem19Manager>().blocks[1].GetComponent<RoomItem19DblockController>().setClearedBlockAngle();
					roomObj.GetComponent<RoomItem19Manager>().blocks[2].GetComponent<RoomItem19DblockController>().setClearedBlockAngle();

					roomObj.GetComponent<RoomItem19Manager>().blocks[0].GetComponent<Collider>().enabled = false;
					roomObj.GetComponent<RoomItem19Manager>().blocks[1].GetComponent<Collider>().enabled = false;
					roomObj.GetComponent<RoomItem19Manager>().blocks[2].GetComponent<Collider>().enabled = false;
				}
				// These references are wired whichever placement was chosen, unlike items 18 and
				// 21, where the second placement gets none.
				roomObj.GetComponent<RoomItem19Manager>().gameMainManager = gameMainManager;
				roomObj.GetComponent<RoomItem19Manager> ().itemManager = itemManager;
				roomObj.GetComponent<RoomItem19Manager> ().mainCameraManager = mainCameraManager;
				roomObj.GetComponent<RoomItem19Manager> ().roomItemManager = this;
				roomObj.GetComponent<RoomItemObjID> ().roomObjId = 19;
				break;
			case 20://ランプ上下

				break;
			case 21://ランプ燃料
				//初期状態で表示箇所が変わるよ
				if(FlagManager.Instance.gimmickFlagNo[66] == 0){
					roomObj.transform.SetParent (boxLeft, false);
					roomObj.transform.position = new Vector3 (3.374425f,1.364795f,-2.44434f);
					roomObj.transform.eulerAngles = new Vector3 (0,-55.145f,90);
					roomObj.transform.localScale = new Vector3 (1,1,1);
					roomObj.GetComponent<RoomItem21Manager> ().gameMainManager = gameMainManager;
					roomObj.GetComponent<RoomItem21Manager> ().itemManager = itemManager;
					roomObj.GetComponent<RoomItem21Manager> ().mainCameraManager = mainCameraManager;
					roomObj.GetComponent<RoomItem21Manager> ().roomItemManager = this;
				}else if(FlagManager.Instance.gimmickFlagNo[67] > 0){
					roomObj.GetComponent<RoomItem21Manager> ().enabled = false;
					roomObj.GetComponent<Collider> ().enabled = false;
					roomObj.transform.SetParent (flowerSmallStand, false);
					roomObj.transform.position = new Vector3 (3.4624f,1.3793f,0.6364f);
					roomObj.transform.eulerAngles = new Vector3 (-90,0,0);
					roomObj.transform.localScale = new Vector3 (1,1,1);
				}
				roomObj.GetComponent<RoomItemObjID> ().roomObjId = 21;
				break;
			case 22://ブロック
				roomObj.transform.SetParent (this.transform, false);
				roomObj.name = "item22";
				roomObj.transform.position = new Vector3 (-0.003f,1.727f,-3.5611f);
				roomObj.transform.eulerAngles = new Vector3 (-90,90,0);
				roomObj.GetComponent<RoomItem22Manager> ().gameMainManager = gameMainManager;
				roomObj.GetComponent<RoomItem22Manager> ().itemManager = itemManager;
				roomObj.GetComponent<RoomItem22Manager> ().mainCameraManager = mainCameraManager;
				roomObj.GetComponent<RoomItem22Manager> ().roomItemManager = this;
				roomObj.GetComponent<RoomItemObjID> ().roomObjId = 22;
				break;
			case 23://ランプマップ

				break;
			case 24://フラグリー

				break;
			case 25://クリア後4桁ダイアル
				roomObj.transform.SetParent (this.transform, false);
				roomObj.transform.position = new Vector3 (-3.4197f,1.1568f,0.7093f);
				roomObj.transform.eulerAngles = new Vector3 (-90,0,0);
				roomObj.GetComponent<RoomItemObjID> ().roomObjId = 25;
				break;
			case 26://枝
				// The room copy turns off RoomItem26DManager, which the dialog branch wires with
				// itemManager instead.
				roomObj.GetComponent<RoomItem26DManager> ().enabled = false;//使わないよ
				roomObj.transform.SetParent (this.transform, false);
				roomObj.transform.position = new Vector3 (3.6126f,1.715249f,0.7861276f);
				roomObj.transform.eulerAngles = new Vector3 (-187.322f,-58.04099f,73.74799f);
				roomObj.GetComponent<RoomItem26Manager> ().gameMainManager = gameMainManager;
				roomObj.GetComponent<RoomItem26Manager> ().itemManager = itemManager;
				roomObj.GetComponent<RoomItem26Manager> ().mainCameraManager = mainCameraManager;
				roomObj.GetComponent<RoomItem26Manager> ().roomItemManager = this;

				roomObj.GetComponent<RoomItemObjID> ().roomObjId = 26;
				break;
			case 27://大きいフタ
				roomObj.transform.SetParent (pgiimickPlate3, false);
				roomObj.transform.position = new Vector3 (2.6859f,2.1272f,5.3801f);
				roomObj.transform.eulerAngles = new Vector3 (180,0,0);
				roomObj.transform.localScale = new Vector3 (1,1,1);
				roomObj.GetComponent<RoomItemObjID> ().roomObjId = 27;
				break;
			case 28://小さいフタ
				roomObj.transform.SetParent (pgiimickPlate3, false);
				roomObj.GetComponent<RoomItem28DManager>().enabled = false;

				// Children are looked up by the names "item28b" and "item28c". FindChild returns
				// null if either is renamed, and reading GetComponent from it then throws.
				roomObj.transform.FindChild ("item28b").GetComponent<BoxCollider>().enabled = false;
				roomObj.transform.FindChild ("item28c").GetComponent<BoxCollider>().enabled = false;

				roomObj.transform.position = new Vector3 (2.685f,2.1285f,5.3949f);
				roomObj.transform.eulerAngles = new Vector3 (90,0,0);
				// Item 28 uses a local scale of 0.01 under pgiimickPlate3. The dialog branch
				// leaves the prefab's scale unchanged.
				roomObj.transform.localScale = new Vector3 (0.01f,0.01f,0.01f);
				roomObj.GetComponent<RoomItem28Manager> ().gameMainManager = gameMainManager;
				roomObj.GetComponent<RoomItem28Manager> ().itemManager = itemManager;
				roomObj.GetComponent<RoomItem28Manager> ().mainCameraManager = mainCameraManager;
				roomObj.GetComponent<RoomItem28Manager> ().roomItemManager = this;
				roomObj.GetComponent<RoomItemObjID> ().roomObjId = 28;
				break;
			case 29://カード上
				roomObj.transform.SetParent (this.transform, false);
				roomObj.transform.position = new Vector3 (3.721f,0.9777f,-0.4679f);
				roomObj.transform.eulerAngles = new Vector3 (-90,0,-30);
				roomObj.GetComponent<RoomItemCardManager> ().gameMainManager = gameMainManager;
				roomObj.GetComponent<RoomItemCardManager> ().itemManager = itemManager;
				roomObj.GetComponent<RoomItemCardManager> ().mainCameraManager = mainCameraManager;
				roomObj.GetComponent<RoomItemCardManager> ().roomItemManager = this;
				// The card fields are set per card. myCameraPosLevel is 2, 1, 2 for items 29, 30,
				// 31, myFlagNo is 75, 76, 77, and myItemNo equals the item number.
				roomObj.GetComponent<RoomItemCardManager> ().myCameraPosLevel = 2; 
				roomObj.GetComponent<RoomItemCardManager> ().myFlagNo = 75;
				roomObj.GetComponent<RoomItemCardManager> ().myItemNo = 29;
				roomObj.GetComponent<RoomItemObjID> ().roomObjId = 29;
				break;
			case 30://カード左
				roomObj.transform.SetParent (bookShelf, false);
				roomObj.transform.position = new Vector3 (-1.874f,1.4429f,4.951f);
				roomObj.transform.eulerAngles = new Vector3 (-10,180,0);
				roomObj.transform.localScale = new Vector3 (1,1,1);
				roomObj.GetComponent<RoomItemCardManager> ().gameMainManager = gameMainManager;
				roomObj.GetComponent<RoomItemCardManager> ().itemManager = itemManager;
				roomObj.GetComponent<RoomItemCardManager> ().mainCameraManager = mainCameraManager;
				roomObj.GetComponent<RoomItemCardManager> ().roomItemManager = this;
				roomObj.GetComponent<RoomItemCardManager> ().myCameraPosLevel = 1; 
				roomObj.GetComponent<RoomItemCardManager> ().myFlagNo = 76;
				roomObj.GetComponent<RoomItemCardManager> ().myItemNo = 30;
				roomObj.GetComponent<RoomItemObjID> ().roomObjId = 30;
				break;
			case 31://カード右
				// Items 31 and 32 are both parented to deskDrawer2, so they move with that drawer.
				roomObj.transform.SetParent (deskDrawer2, false);
				roomObj.transform.position = new Vector3 (-3.427f,0.492f,1.297f);
				roomObj.transform.eulerAngles = new Vector3 (-90,0,30);
				roomObj.transform.localScale = new Vector3 (1,1,1);
				roomObj.GetComponent<RoomItemCardManager> ().gameMainManager = gameMainManager;
				roomObj.GetComponent<RoomItemCardManager> ().itemManager = itemManager;
				roomObj.GetComponent<RoomItemCardManager> ().mainCameraManager = mainCameraManager;
				roomObj.GetComponent<RoomItemCardManager> ().roomItemManager = this;
				roomObj.GetComponent<RoomItemCardManager> ().myCameraPosLevel = 2;//引き出しの中にあるカード
				roomObj.GetComponent<RoomItemCardManager> ().myFlagNo = 77;
				roomObj.GetComponent<RoomItemCardManager> ().myItemNo = 31;
				roomObj.GetComponent<RoomItemObjID> ().roomObjId = 31;
				break;
			case 32://マジックソリューション
				roomObj.transform.SetParent (deskDrawer2, false);
				roomObj.transform.position = new Vector3 (-3.377f,0.4918242f,1.542f);
				roomObj.transform.eulerAngles = new Vector3 (-90,80,0);
				roomObj.transform.localScale = new Vector3 (1,1,1);
				roomObj.GetComponent<RoomItem32Manager> ().gameMainManager = gameMainManager;
				roomObj.GetComponent<RoomItem32Manager> ().itemManager = itemManager;
				roomObj.GetComponent<RoomItem32Manager> ().mainCameraManager = mainCameraManager;
				roomObj.GetComponent<RoomItem32Manager> ().roomItemManager = this;
				roomObj.GetComponent<RoomItemObjID> ().roomObjId = 32;
				break;
			}
		}

		//ルーム状のオブジェなら
		if(_isDlg){
			//Do nothing
		}else{
			//ルーム上のオブジェリストに追加
			roomObjs.Add(roomObj);
			// Clearing the slot keeps roomObj null between calls; the list now owns the reference.
			roomObj = null;
		}
	}

	//リストからルーム上のオブジェを削除
	public void destroyRoomObj(int _itemNo){
		// Scans roomObjs for entries whose roomObjId equals _itemNo. Example: ids [4, 12, 19] and
		// _itemNo 12 destroys the second object and leaves [4, 19]. An empty list, or a number not
		// present, does nothing.
		if (roomObjs.Count > 0) {
			for (int i = 0; i < roomObjs.Count; i++) {
				if (roomObjs [i].GetComponent<RoomItemObjID> ().roomObjId == _itemNo) {
					// DestroyImmediate with allowDestroyingAssets true removes the object at once,
					// not at frame end. UnloadUnusedAssets runs after each match so resources no
					// longer referenced can be freed.
					DestroyImmediate (roomObjs [i], true);//ゲームオブジェクトを削除
					roomObjs.RemoveAt (i);//リスト上から削除
					Resources.UnloadUnusedAssets ();
				}
			}
		}
	}

	//アイテムオブジェ削除
	public void destroyItemObjOnDlg(){
		// Removes the dialog object at once and clears the field, so returnItemObjOnDlg cannot be
		// used again until setRoomItem with _isDlg true runs.
		DestroyImmediate (itemObjOnDlg, true);
		itemObjOnDlg = null;
		Resources.UnloadAsset(itemObjOnDlg);
		Resources.UnloadUnusedAssets ();
	}

	//現在アイテムダイアルに表示されているオブジェクトIDを返す
	public int returnItemObjOnDlg(){		
		// Requires a dialog object to exist. After destroyItemObjOnDlg the field is null and this
		// call throws.
		return itemObjOnDlg.GetComponent<RoomItemObjID> ().roomObjId;
	}

	//アイテムカメラのFOVをスライドさせて変更
	public void changeItemDlgCameraFOV(float _val,float _changeTime){		
		Debug.Log ("ok");
		// The tween starts from the camera's current FOV. Example: FOV 6 with _val 12 and
		// _changeTime 0.5 sends values rising from 6 to 12 over half a second. iTween calls
		// changeFieldOfViewValue on this GameObject by name with each interpolated value.
		iTween.ValueTo (itemDlgCamera, iTween.Hash (
			"from", itemDialogCamera.fieldOfView, "to", _val, "time", _changeTime, "onupdate", "changeFieldOfViewValue", "onupdatetarget", this.gameObject));
	}
	/// <summary>
	/// Reached only through iTween's onupdate by its name, which is why it can stay private.
	/// Renaming it or changing its single float parameter stops the FOV tween from applying.
	/// </summary>
	private void changeFieldOfViewValue(float _val){
		Debug.Log ("change");
		itemDialogCamera.fieldOfView = _val;
	}
}
