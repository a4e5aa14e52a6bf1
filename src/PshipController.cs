/*
 * Sails the picture's ship through chains of iTween callbacks whose step sizes scale with the
 * weather value set beforehand. The normal run is six rocking steps that return to the start. The
 * failed run rocks twice, lifts and spins the ship, drops it and pushes it aside, then asks
 * StagePanelManager to reset the curtains. Awake captures the pose that shipMoveToDefPos restores.
 */
using UnityEngine;

public class PshipController : MonoBehaviour {
	/// <summary>
	/// Each step reads this field when it starts, so a setWeatherVal call during a run changes the
	/// size of the later steps.
	/// </summary>
	private int weatherVal;
	private Vector3 shipDefPos;
	private Vector3 shipDefRot;
	public StagePanelManager stagePanelManager;

	void Awake(){
		shipDefPos = this.transform.position;
		shipDefRot =this.transform.localEulerAngles;
	}

	public void setWeatherVal(int _weatherVal){
		weatherVal = _weatherVal;
	}

	//通常
	public void normalSailAnim(){
		// The distance scales with weatherVal; for example, weatherVal 3 moves x by 0.03 and z by
		// -0.06.
		iTween.MoveBy (this.gameObject, iTween.Hash ("x", weatherVal*0.01f,"z", weatherVal*-0.02f , "time", 0.6f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "pSail1Finished", "oncompletetarget", this.gameObject));
		// Each 0.5 s turn ends before its 0.6 s move does, so the next step starts from a settled
		// heading.
		iTween.RotateAdd (this.gameObject, iTween.Hash ("y", 5f, "time", 0.5f, "easeType", iTween.EaseType.easeInOutQuad));
	}
	/// <summary>
	/// Over the six steps x goes +1,-1,-1,+1,+1,-1 and z goes -2,+2,-2,+2,-2,+2 (times weatherVal
	/// times 0.01), and yaw goes 5,-5,3,-3,-4,4. All three sum to zero.
	/// </summary>
	public void pSail1Finished(){
		iTween.MoveBy (this.gameObject, iTween.Hash ("x", weatherVal*-0.01f, "z", weatherVal*0.02f,"time", 0.6f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "pSail2Finished", "oncompletetarget", this.gameObject));
		iTween.RotateAdd (this.gameObject, iTween.Hash ("y", -5f, "time", 0.5f, "easeType", iTween.EaseType.easeInOutQuad));
	}
	public void pSail2Finished(){
		iTween.MoveBy (this.gameObject, iTween.Hash ("x", weatherVal*-0.01f,"z", weatherVal*-0.02f, "time", 0.6f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "pSail3Finished", "oncompletetarget", this.gameObject));
		iTween.RotateAdd (this.gameObject, iTween.Hash ("y", 3f, "time", 0.5f, "easeType", iTween.EaseType.easeInOutQuad));
	}
	public void pSail3Finished(){
		iTween.MoveBy (this.gameObject, iTween.Hash ("x", weatherVal*0.01f,"z", weatherVal*0.02f, "time", 0.6f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "pSail4Finished", "oncompletetarget", this.gameObject));
		iTween.RotateAdd (this.gameObject, iTween.Hash ("y", -3f, "time", 0.5f, "easeType", iTween.EaseType.easeInOutQuad));
	}
	public void pSail4Finished(){
		iTween.MoveBy (this.gameObject, iTween.Hash ("x", weatherVal*0.01f,"z", weatherVal*-0.02f, "time", 0.6f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "pSail5Finished", "oncompletetarget", this.gameObject));
		iTween.RotateAdd (this.gameObject, iTween.Hash ("y", -4f, "time", 0.5f, "easeType", iTween.EaseType.easeInOutQuad));
	}
	public void pSail5Finished(){
		iTween.MoveBy (this.gameObject, iTween.Hash ("x", weatherVal*-0.01f,"z", weatherVal*0.02f, "time", 0.6f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "pSailFinished", "oncompletetarget", this.gameObject));
		iTween.RotateAdd (this.gameObject, iTween.Hash ("y", 4f, "time", 0.5f, "easeType", iTween.EaseType.easeInOutQuad));
	}
	public void pSailFinished(){
	
	}

	//烏賊
	public void failSailAnim(){
		// The first two steps match the normal run and cancel each other out.
		iTween.MoveBy (this.gameObject, iTween.Hash ("x", weatherVal*0.01f,"z", weatherVal*-0.02f, "time", 0.6f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "pSailFail1Finished", "oncompletetarget", this.gameObject));
		iTween.RotateAdd (this.gameObject, iTween.Hash ("y", 5f, "time", 0.5f, "easeType", iTween.EaseType.easeInOutQuad));
	}
	public void pSailFail1Finished(){
		iTween.MoveBy (this.gameObject, iTween.Hash ("x", weatherVal*-0.01f, "z", weatherVal*0.02f,"time", 0.6f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "pSailFail2Finished", "oncompletetarget", this.gameObject));
		iTween.RotateAdd (this.gameObject, iTween.Hash ("y", -5f, "time", 0.5f, "easeType", iTween.EaseType.easeInOutQuad));
	}
	public void pSailFail2Finished(){
		// The 1260-degree roll is three and a half turns over 0.6 s. It outlasts this 0.3 s lift
		// and runs on through the drop back, leaving the ship turned 180 degrees about z.
		iTween.MoveBy (this.gameObject, iTween.Hash ("z", 0.5f, "time", 0.3f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "pSailFail3Finished", "oncompletetarget", this.gameObject));
		iTween.RotateAdd (this.gameObject, iTween.Hash ("z", 360*3.5f, "time", 0.6f, "easeType", iTween.EaseType.linear));
	}
	public void pSailFail3Finished(){
		iTween.MoveBy (this.gameObject, iTween.Hash ("z", -0.5f, "time", 0.3f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "pSailFail4Finished", "oncompletetarget", this.gameObject));
	}
	public void pSailFail4Finished(){
		// After the lift and drop cancel, the ship ends 1 unit along x from where the failed run
		// began.
		iTween.MoveBy (this.gameObject, iTween.Hash ("x", 1f, "time", 0.5f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "pSailFailFinished", "oncompletetarget", this.gameObject));
	}
	public void pSailFailFinished(){
		stagePanelManager.resetCurtainsAnim ();
	}

	//初期座標に戻す
	public void shipMoveToDefPos(){
		// Restoring both position and angles undoes the failed run's sideways push and roll.
		this.transform.position = shipDefPos;
		this.transform.localEulerAngles = shipDefRot;
	}
}
