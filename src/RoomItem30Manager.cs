using UnityEngine;
using System.Collections.Generic;	//リストを使うときに必要
using UnityEngine.EventSystems;

/// <summary>
/// No behaviour; attaching it has no effect.
/// </summary>
public class RoomItem30Manager : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
