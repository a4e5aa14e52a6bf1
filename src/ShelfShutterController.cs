/*
 * Sets one shelf shutter's Animator once in Start from a gimmick flag. Left shutters read flag 38
 * and right ones read flag 39. A flag of 0 leaves the shutter up, and any other value puts it
 * down.
 */
using UnityEngine;


public class ShelfShutterController : MonoBehaviour {

    Animator shelfShutterAnimator;

    /// <summary>
    /// Chooses which flag this shutter follows: 38 when true, 39 when false.
    /// </summary>
    public bool isLeft;

	// Use this for initialization
	void Start () {
        shelfShutterAnimator = this.GetComponent<Animator>();

        if (isLeft)
        {
            if (FlagManager.Instance.gimmickFlagNo[38] == 0)
            {
                shelfShutterUp();
            }
            else
            {
                shelfShutterDown();
            }
        }
        else
        {
            if (FlagManager.Instance.gimmickFlagNo[39] == 0)
            {
                shelfShutterUp();
            }
            else
            {
                shelfShutterDown();
            }
        }
	}

    public void shelfShutterUp()
    {
        // Only "isShutterUp" changes, so the two public methods can be called in any order and the
        // last call wins.
        shelfShutterAnimator.SetBool("isShutterUp", true);
    }

    public void shelfShutterDown()
    {
        shelfShutterAnimator.SetBool("isShutterUp", false);
    }
}
