/*
 * Boot step: Awake finds the object named Admob and requests a banner through its AdmobController,
 * then Start loads the title scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class InitManager : MonoBehaviour {

	void Awake () {
		GameObject admobObj = GameObject.Find ("Admob");
		AdmobController admobController = admobObj.GetComponent<AdmobController> ();
		admobController.RequestBanner ();
	}

	void Start () {
		SceneManager.LoadScene ("title");
	}
}
