/*
 * Spawns room props from the Resources prefabs "RoomObjs/obj0" to "obj8" according to the saved
 * gimmick flags. Each prop is placed at a fixed world position and rotation and given references
 * to the managers its controller needs. Each prop is tagged with a roomObjId and kept in roomObjs
 * so destroyRoomObj can remove it by that id. InitialSetUp reads FlagManager, so the flags must be
 * loaded before it runs. Controllers receive this manager so they can remove their own prop later.
 */
using UnityEngine;
using System.Collections.Generic;

public class RoomObjManager : MonoBehaviour {
	public GameMainManager			gameMainManager;
	public ItemManager				itemManager;
	public MainCameraManager 		mainCameraManager;
	public ItemBoxesManager			itemBoxesManager;
	public WallJplateController		wallJplateController;
	public Transform				wallJdoorLeft;
	public Transform				wallJdoorRight;
	/// <summary>
	/// Holds only the object being built inside setRoomObj; it is cleared again before that method
	/// returns.
	/// </summary>
	public GameObject				roomObj;
	/// <summary>
	/// Every prop spawned so far; this is the list destroyRoomObj searches.
	/// </summary>
	[SerializeField] List<GameObject> roomObjs = new List<GameObject>();
	/// <summary>
	/// Each check spawns a prop whose step is not yet done. Flag 61 picks exactly one of obj4 and
	/// obj5, while flags 49 and 50 add obj7 and obj8 independently of each other.
	/// </summary>
	public void InitialSetUp() {

		//ねじ穴（7番目の脚）
		if (FlagManager.Instance.gimmickFlagNo[33] == 0) {
			setRoomObj(0);
		}
		if (FlagManager.Instance.gimmickFlagNo[34] == 0) {
			setRoomObj(1);
		}

		//ねじ
		if (FlagManager.Instance.gimmickFlagNo[31] == 0) {
			setRoomObj(2);
		}
		if (FlagManager.Instance.gimmickFlagNo[32] == 0) {
			setRoomObj(3);
		}

		//プリンター印刷物
		if (FlagManager.Instance.gimmickFlagNo[61] == 0) {
			setRoomObj(4);
		}
		if (FlagManager.Instance.gimmickFlagNo[61] > 0) {
			setRoomObj(5);
		}

		//壁３番ねじ
		if (FlagManager.Instance.gimmickFlagNo[48] == 0) {
			setRoomObj(6);
		}
		if (FlagManager.Instance.gimmickFlagNo[49] > 0) {
			setRoomObj(7);
		}
		if (FlagManager.Instance.gimmickFlagNo[50] > 0) {
			setRoomObj(8);
		}
	}

	public void setRoomObj(int _objNo) {
		// The path comes from the number, for example 3 gives "RoomObjs/obj3". If no such prefab
		// exists, the cast yields null and Instantiate fails.
		GameObject _obj = Resources.Load("RoomObjs/obj" + _objNo) as GameObject;
		roomObj = Instantiate(_obj);

		switch(_objNo) {
		case 0:
			// SetParent is called with worldPositionStays false, and position and eulerAngles are
			// then set in world space, so the coordinates below are world values whatever the
			// parent is.
			roomObj.transform.SetParent(transform, false);
			roomObj.transform.position = new Vector3(2.319566f, 1.256f, -2.474795f);
			roomObj.transform.eulerAngles = new Vector3(-90f, 0f, 0f);
			roomObj.GetComponent<MHplateController>().gameMainManager = gameMainManager;
			roomObj.GetComponent<MHplateController>().mainCameraManager = mainCameraManager;
			roomObj.GetComponent<MHplateController>().roomObjManager = this;
			// Links this plate to its screw: plate flag 33 with screw flag 31 here, and 34 with 32
			// for obj1, matching the pairs checked in InitialSetUp.
			roomObj.GetComponent<MHplateController>().plateFlagNo = 33;
			roomObj.GetComponent<MHplateController>().screwFlagNo = 31;
			roomObj.GetComponent<RoomItemObjID>().roomObjId = 0;
			break;
		case 1:
			roomObj.transform.SetParent(transform, false);
			roomObj.transform.position = new Vector3(-2.29f, 1.256f, -2.474795f);
			roomObj.transform.eulerAngles = new Vector3(-90f, 0f, 0f);
			roomObj.GetComponent<MHplateController>().gameMainManager = gameMainManager;
			roomObj.GetComponent<MHplateController>().mainCameraManager = mainCameraManager;
			roomObj.GetComponent<MHplateController>().roomObjManager = this;
			roomObj.GetComponent<MHplateController>().plateFlagNo = 34;
			roomObj.GetComponent<MHplateController>().screwFlagNo = 32;
			roomObj.GetComponent<RoomItemObjID>().roomObjId = 1;
			break;
		case 2:
			roomObj.transform.SetParent(transform, false);
			roomObj.transform.position = new Vector3(2.451566f, 1.131898f, -2.464027f);
			roomObj.transform.eulerAngles = new Vector3(-90f, 0f, 0f);
			roomObj.GetComponent<ScrewController>().gameMainManager = gameMainManager;
			roomObj.GetComponent<ScrewController>().mainCameraManager = mainCameraManager;
			roomObj.GetComponent<ScrewController>().itemBoxesManager = itemBoxesManager;
			roomObj.GetComponent<ScrewController>().roomObjManager = this;
			// Same flag that obj0's plate uses as screwFlagNo.
			roomObj.GetComponent<ScrewController>().screwFlagNo = 31;
			roomObj.GetComponent<RoomItemObjID>().roomObjId = 2;
			break;
		case 3:
			roomObj.transform.SetParent(transform, false);
			roomObj.transform.position = new Vector3(-2.1589f, 1.131898f, -2.464027f);
			roomObj.transform.eulerAngles = new Vector3(-90f, 0f, 0f);
			roomObj.GetComponent<ScrewController>().gameMainManager = gameMainManager;
			roomObj.GetComponent<ScrewController>().mainCameraManager = mainCameraManager;
			roomObj.GetComponent<ScrewController>().itemBoxesManager = itemBoxesManager;
			roomObj.GetComponent<ScrewController>().roomObjManager = this;
			roomObj.GetComponent<ScrewController>().screwFlagNo = 32;
			roomObj.GetComponent<RoomItemObjID>().roomObjId = 3;
			break;
		case 4:
			roomObj.transform.SetParent(transform, false);
			roomObj.name = "printerPaper";
			roomObj.transform.position = new Vector3(-3.881777f, 1.330027f, 1.48f);
			roomObj.transform.eulerAngles = new Vector3(-22.816f, 90f, -90f);
			roomObj.GetComponent<PrinterPaperController>().gameMainManager = gameMainManager;
			roomObj.GetComponent<PrinterPaperController>().mainCameraManager = mainCameraManager;
			roomObj.GetComponent<PrinterPaperController>().roomObjManager = this;
			roomObj.GetComponent<RoomItemObjID>().roomObjId = 4;
			break;
		case 5:
			roomObj.transform.SetParent(transform, false);
			roomObj.name = "printerBrokenPaper";
			// Flag 62 chooses between two resting positions for the broken printout.
			if (FlagManager.Instance.gimmickFlagNo[62] == 0) {
				roomObj.transform.position = new Vector3(-3.742f, 1.184f, 1.48f);
				roomObj.transform.eulerAngles = new Vector3(-90f, 0f, 0f);
			}
			else if (FlagManager.Instance.gimmickFlagNo[62] > 0) {
				roomObj.transform.position = new Vector3(-3.41f, 1.144f, 1.48f);
				roomObj.transform.eulerAngles = new Vector3(-90f, 0f, 0f);
			}
			roomObj.GetComponent<PrinterBPaperController>().gameMainManager = gameMainManager;
			roomObj.GetComponent<PrinterBPaperController>().mainCameraManager = mainCameraManager;
			roomObj.GetComponent<RoomItemObjID>().roomObjId = 5;
			break;
		case 6:
			roomObj.transform.SetParent(transform, false);
			roomObj.transform.position = new Vector3(-4.003709f, 2.401106f, 3.45903f);
			roomObj.transform.eulerAngles = new Vector3(-90f, 0f, 90f);
			roomObj.GetComponent<WallJscrewController>().gameMainManager = gameMainManager;
			roomObj.GetComponent<WallJscrewController>().mainCameraManager = mainCameraManager;
			roomObj.GetComponent<WallJscrewController>().itemBoxesManager = itemBoxesManager;
			roomObj.GetComponent<WallJscrewController>().roomObjManager = this;
			// This screw also gets the wall plate controller, which no other prop receives.
			roomObj.GetComponent<WallJscrewController>().wallJplate = wallJplateController;
			roomObj.GetComponent<RoomItemObjID>().roomObjId = 6;
			break;
		case 7:
			// Props 7 and 8 are parented to the door transforms so they move with the doors; the
			// scale is then reset to 1 under the new parent.
			roomObj.transform.SetParent(wallJdoorLeft, false);
			roomObj.transform.position = new Vector3(-4.03016f, 2.111117f, 3.400898f);
			roomObj.transform.eulerAngles = new Vector3(-90f, 0f, 0f);
			roomObj.transform.localScale = new Vector3(1f, 1f, 1f);
			roomObj.GetComponent<RoomItemObjID>().roomObjId = 7;
			break;
		case 8:
			roomObj.transform.SetParent(wallJdoorRight, false);
			roomObj.transform.position = new Vector3(-4.030216f, 2.111284f, 3.517064f);
			roomObj.transform.eulerAngles = new Vector3(-90f, 0f, 0f);
			roomObj.transform.localScale = new Vector3(1f, 1f, 1f);
			roomObj.GetComponent<RoomItemObjID>().roomObjId = 8;
			break;
		}
		// Every spawned prop is recorded before the scratch field is cleared.
		roomObjs.Add(roomObj);
		roomObj = null;
	}

	/// <summary>
	/// Removes the prop whose RoomItemObjID matches. The objects are destroyed immediately with
	/// asset destruction allowed, and unused assets are unloaded after each removal.
	/// </summary>
	public void destroyRoomObj(int _objNo) {
		if (roomObjs.Count > 0) {
			for (int i = 0 ; i < roomObjs.Count; i++) {
				if (roomObjs[i].GetComponent<RoomItemObjID>().roomObjId == _objNo) {
					GameObject.DestroyImmediate(roomObjs[i], true);
					roomObjs.RemoveAt(i);
					Resources.UnloadUnusedAssets();
				}
			}
		}
	}
}
