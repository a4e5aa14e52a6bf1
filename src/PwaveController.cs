/*
 * Bobs one wave in z through six chained steps sized by the weather value. Only the first step is
 * delayed by the wave's ID, so the waves start in sequence.
 */
using UnityEngine;

public class PwaveController : MonoBehaviour {
	public int pWaveID;
	private int weatherVal;
	public void setWeatherVal(int _weatherVal){
		weatherVal = _weatherVal;
	}

	public void waveAnim(){
			// Example: pWaveID 1 starts at once and ID 3 starts after 0.6 s. With weatherVal 3,
			// the first rise is 0.06.
			iTween.MoveBy (this.gameObject, iTween.Hash ("z", weatherVal*0.02f, "time", 0.5f, "delay",(pWaveID-1)*0.3f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "pWave1Finished", "oncompletetarget", this.gameObject));
	}
		
	public void pWave1Finished(){
		// The steps go +2,-2,+1,-1,+2,-2 (times weatherVal times 0.01), so each wave ends where it
		// began after 3 s.
		iTween.MoveBy (this.gameObject, iTween.Hash ("z", weatherVal*-0.02f, "time", 0.5f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "pWave2Finished", "oncompletetarget", this.gameObject));
	}
	public void pWave2Finished(){
		iTween.MoveBy (this.gameObject, iTween.Hash ("z", weatherVal*0.01f, "time", 0.5f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "pWave3Finished", "oncompletetarget", this.gameObject));
	}
	public void pWave3Finished(){
		iTween.MoveBy (this.gameObject, iTween.Hash ("z", weatherVal*-0.01f, "time", 0.5f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "pWave4Finished", "oncompletetarget", this.gameObject));
	}
	public void pWave4Finished(){
		iTween.MoveBy (this.gameObject, iTween.Hash ("z", weatherVal*0.02f, "time", 0.5f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "pWave5Finished", "oncompletetarget", this.gameObject));
	}
	public void pWave5Finished(){
		iTween.MoveBy (this.gameObject, iTween.Hash ("z",weatherVal*-0.02f, "time", 0.5f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "pWaveFinished", "oncompletetarget", this.gameObject));
	}	
	public void pWaveFinished(){
	}
}
