/*
 * Animates a squid body and its two side parts. All three push 0.85 forward in z at slightly
 * staggered starts, then bob back and forth through chained iTween callbacks. The body chain ends
 * by playing a sound. Awake records the start positions that ikaMoveDefPos restores.
 */
using UnityEngine;

public class PikaController : MonoBehaviour {
	public GameObject ikaLeft;
	public GameObject ikaRight;
	//初期値
	Vector3 ikaDefPos;
	Vector3 ikaLeftDefPos;
	Vector3 ikaRightDefPos;

	void Awake(){
		ikaDefPos = this.transform.position;
		ikaLeftDefPos = ikaLeft.transform.position;
		ikaRightDefPos = ikaRight.transform.position;
	}

	//アニメーション開始
	public void pIkaAnim(){
		// The 0.005 s and 0.010 s delays make the side parts trail the body by a hair. Every
		// callback comes back to this object.
		iTween.MoveBy (this.gameObject, iTween.Hash ("z", 0.85f, "time", 1f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "ika1BodyAnimFinished", "oncompletetarget", this.gameObject));
		iTween.MoveBy (ikaLeft, iTween.Hash ("z", 0.85f, "time", 1f, "delay",0.005f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "ika1LeftAnimFinished", "oncompletetarget", this.gameObject));
		iTween.MoveBy (ikaRight, iTween.Hash ("z", 0.85f, "time", 1f, "delay",0.010f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "ika1RightAnimFinished", "oncompletetarget", this.gameObject));
	}

	//体のアニメーション
	public void ika1BodyAnimFinished(){
		// Each chain's two follow-up steps cancel out (body -0.1/+0.1, left -0.2/+0.2, right
		// -0.3/+0.3), so all three end 0.85 forward.
		iTween.MoveBy (this.gameObject, iTween.Hash ("z", -0.1f, "time", 0.6f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "ika2BodyAnimFinished", "oncompletetarget", this.gameObject));
	}
	public void ika2BodyAnimFinished(){
		iTween.MoveBy (this.gameObject, iTween.Hash ("z", 0.1f, "time", 0.7f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "ikaBodyAnimFinished", "oncompletetarget", this.gameObject));
	}

	/// <summary>
	/// The body chain takes 1 + 0.6 + 0.7 = 2.3 s, and its end is the only one that plays a sound.
	/// </summary>
	public void ikaBodyAnimFinished(){
		SoundController.Instance.PlaySE ("cancel3");
	}
	//左のアニメーション
	public void ika1LeftAnimFinished(){
		iTween.MoveBy (ikaLeft, iTween.Hash ("z", -0.2f, "time", 0.6f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "ika2LeftAnimFinished", "oncompletetarget", this.gameObject));
	}
	public void ika2LeftAnimFinished(){
		iTween.MoveBy (ikaLeft, iTween.Hash ("z", 0.2f, "time", 0.7f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "ikaLeftAnimFinished", "oncompletetarget", this.gameObject));
	}
	/// <summary>
	/// Empty end points that close the left and right chains.
	/// </summary>
	public void ikaLeftAnimFinished(){
	}
	//右のアニメーション
	public void ika1RightAnimFinished(){
		iTween.MoveBy (ikaRight, iTween.Hash ("z", -0.3f, "time", 0.7f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "ika2RightAnimFinished", "oncompletetarget", this.gameObject));
	}
	public void ika2RightAnimFinished(){
		iTween.MoveBy (ikaRight, iTween.Hash ("z", 0.3f, "time", 0.6f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "ikaRightAnimFinished", "oncompletetarget", this.gameObject));
	}
	public void ikaRightAnimFinished(){
	}

	//初期座標に戻す
	public void ikaMoveDefPos(){
		this.transform.position = ikaDefPos;
		ikaLeft.transform.position = ikaLeftDefPos;
		ikaRight.transform.position = ikaRightDefPos;
	}
}
