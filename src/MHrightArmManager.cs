/*
 * Drives the right arm's Animator from gimmick flags 37 and 39. In Start, flag 37 at 0 means arm
 * down and not cleared. Flag 37 set with flag 39 at 0 means arm up and cleared. Both flags set
 * means arm down and cleared. The up and down methods check isArmUp so repeated calls don't re-set
 * the bool. mhRightArmShaftSet saves flag 39 and marks the animator cleared.
 */
using UnityEngine;

public class MHrightArmManager : MonoBehaviour
{
	Animator mhRightAnimator;
    /// <summary>
    /// Mirrors the inverse of the "isMHRdown" bool. It is kept in sync by Start and by the two arm
    /// methods.
    /// </summary>
    bool isArmUp;

	// Use this for initialization
	void Start ()
    {
        mhRightAnimator = this.GetComponent<Animator>();

        if (FlagManager.Instance.gimmickFlagNo[37] == 0)
        {
            isArmUp = false;
            mhRightAnimator.SetBool("isMHRdown", true);
            mhRightAnimator.SetBool("isMHRgimmickCleared", false);
        }
        else if (FlagManager.Instance.gimmickFlagNo[37] > 0)
        {
            if(FlagManager.Instance.gimmickFlagNo[39] == 0)
            {
                isArmUp = true;
                mhRightAnimator.SetBool("isMHRdown", false);
                mhRightAnimator.SetBool("isMHRgimmickCleared", true);
            }
            else
            {
                isArmUp = false;
                mhRightAnimator.SetBool("isMHRdown", true);
                mhRightAnimator.SetBool("isMHRgimmickCleared", true);
            }
            
        }
        
	}

    public void mhRightArmUp()
    {
        if (!isArmUp)
        {
            isArmUp = true;
            mhRightAnimator.SetBool("isMHRdown", false);
        }
            
    }

    public void mhRightArmDown()
    {
        if (isArmUp)
        {
            isArmUp = false;
            mhRightAnimator.SetBool("isMHRdown", true);
        }
    }

    public void mhRightArmShaftSet()
    {
        // Saves flag 39, not 37. MHrightShaftController saves 37 itself before calling this.
        FlagManager.Instance.saveGimmickFlag(39, 1);
        mhRightAnimator.SetBool("isMHRgimmickCleared", true);
    }
}
