/*
 * Sets the initial display of four objects at scene start from gimmick flags 14 and 15, and turns
 * off the colliders of point1 and point2. It has no event handlers, so this runs once and does not
 * follow later flag changes.
 */
using UnityEngine;
using System.Collections.Generic;	//リストを使うときに必要
using UnityEngine.EventSystems;

public class RoomItem7Manager : MonoBehaviour {
	public GameObject point1;
	public GameObject point2;

	public GameObject correct8;
	public GameObject wrong8;
	public GameObject correct9;
	public GameObject wrong9;
	// Use this for initialization
	void Start () {
		point1.GetComponent<Collider>().enabled = false;
		point2.GetComponent<Collider>().enabled = false;

		// For flag 14, a value of 0 hides both objects, 1 shows correct8 and 2 shows wrong8. Any
		// other value leaves the renderers unchanged.
		switch(FlagManager.Instance.gimmickFlagNo[14]){
			case 0:
			correct8.GetComponent<MeshRenderer>().enabled = false;
			wrong8.GetComponent<MeshRenderer>().enabled = false;
			break;
			case 1:
			correct8.GetComponent<MeshRenderer>().enabled = true;
			wrong8.GetComponent<MeshRenderer>().enabled = false;
			break;
			case 2:
			correct8.GetComponent<MeshRenderer>().enabled = false;
			wrong8.GetComponent<MeshRenderer>().enabled = true;
			break;
		}
		// Flag 15 maps the other way round: 1 shows wrong9 and 2 shows correct9, while 0 hides
		// both.
		switch(FlagManager.Instance.gimmickFlagNo[15]){
		case 0:
			correct9.GetComponent<MeshRenderer>().enabled = false;
			wrong9.GetComponent<MeshRenderer>().enabled = false;
			break;
		case 1:
			correct9.GetComponent<MeshRenderer>().enabled = false;
			wrong9.GetComponent<MeshRenderer>().enabled = true;
			break;
		case 2:
			correct9.GetComponent<MeshRenderer>().enabled = true;
			wrong9.GetComponent<MeshRenderer>().enabled = false;
			break;
		}
	}
}
