/*
 * Keeps the island's scene position. It snaps the island to a fixed spot when flag 78 is already
 * set, slides it 0.19 left over 3.6 s on request, and restores the Awake position on reset.
 */
using UnityEngine;

public class PislandController : MonoBehaviour {
	Vector3 pIslandDefPos;

	void Awake(){
		pIslandDefPos = this.transform.position;
	}

	void Start(){
		if (FlagManager.Instance.gimmickFlagNo [78] > 0) {
			this.transform.position = new Vector3 (0.01227741f, 1.905031f, -3.526159f);
		}
	}

	public void moveIsland(){
		iTween.MoveBy (this.gameObject, iTween.Hash ("x", -0.19f, "time", 3.6f, "easeType", iTween.EaseType.easeInOutQuad));
	}

	//初期座標に戻す
	public void pIslandMoveToDefPos(){
		this.transform.position = pIslandDefPos;
	}
}
