/*
 * Keeps the left arm's Animator in step with gimmick flag 38. It sets the animator from the saved
 * flag at start and changes it only when MHManager requests a different position.
 */
using UnityEngine;

public class MHleftArmManager : MonoBehaviour
{
    private Animator mhLeftAnimator;

    /// <summary>
    /// Holds the inverse of the animator bool: true here means isMHleftDown is false. The guards
    /// below use it to skip calls that would not change anything.
    /// </summary>
    private bool isArmUp;

    void Start()
    {
        mhLeftAnimator = GetComponent<Animator>();

        if (FlagManager.Instance.gimmickFlagNo[38] == 0) //MHleftArm is up
        {
            isArmUp = true;
            mhLeftAnimator.SetBool("isMHleftDown", false);
        }
        else //MHleftArm is down
        {
            isArmUp = false;
            mhLeftAnimator.SetBool("isMHleftDown", true);
        }
    }

    ///called object => MHManager
    public void mhLeftArmUp()
    {
        if (!isArmUp)
        {
            isArmUp = true;
            mhLeftAnimator.SetBool("isMHleftDown", false);
        }
    }

    ///called object => MHManager
    public void mhLeftArmDown()
    {
        if (isArmUp)
        {
            isArmUp = false;
            mhLeftAnimator.SetBool("isMHleftDown", true);
        }
    }
}
