/*
 * Resets Animator integer parameters to 0 as states with particular tags are entered or exited, so
 * each value falls back once the matching state has begun or ended. OnStateEnter runs four
 * independent tag checks and then a chain of further tags. OnStateExit checks a single else-if
 * chain. The only non-zero write sets ResetFielder to 1 on entering or leaving a Throw-tagged
 * state, and ResetFielder-tagged states clear it again.
 */
using UnityEngine;

public class StateMachineControl : StateMachineBehaviour
{
    public override void OnStateEnter(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
    {
        if (animatorStateInfo.IsTag("Ready"))
        {
            // Entering a Ready state zeroes the reset, keeping, wait, running and idle values
            // together.
            animator.SetInteger("Reset", 0);
            animator.SetInteger("ReadyKeeping", 0);
            animator.SetInteger("Wait", 0);
            animator.SetInteger("RunningState", 0);
            animator.SetInteger("IdleState", 0);
        }

        if (animatorStateInfo.IsTag("IdleStand"))
        {
            animator.SetInteger("RunningState", 0);
            animator.SetInteger("Restart", 0);
        }

        if (animatorStateInfo.IsTag("ExitGround"))
        {
            animator.SetInteger("RunningState", 0);
            animator.SetInteger("IdleState", 0);
        }

        if (animatorStateInfo.IsTag("RunState"))
        {
            // When ExitGround is 2, this clears IdleState and RunningState. IdleState is cleared
            // again below in every case, so the branch only adds the RunningState reset.
            if (animator.GetInteger("ExitGround") == 2)
            {
                animator.SetInteger("IdleState", 0);
                animator.SetInteger("RunningState", 0);
            }

            animator.SetInteger("Restart", 0);
            animator.SetInteger("IdleState", 0);
        }

        // Idle, Stump, ResetFielder, Throw, FirstClip and FielderIdle form one else-if chain,
        // checked after the four independent tag checks above.
        if (animatorStateInfo.IsTag("Idle"))
        {
            animator.SetInteger("Reset", 0);
            animator.SetInteger("ThrownToFielder", 0);
            animator.SetInteger("StumpOut", 0);
            animator.SetInteger("IdleState", 0);
        }
        else if (animatorStateInfo.IsTag("Stump"))
        {
            animator.SetInteger("ReadyKeeping", 0);
            animator.SetInteger("StumpOut", 0);
            animator.SetInteger("ThrownToFielder", 0);
        }
        else if (animatorStateInfo.IsTag("ResetFielder"))
        {
            animator.SetInteger("FielderCatch", 0);
            animator.SetInteger("FielderAppeal", 0);
            animator.SetInteger("ResetFielder", 0);
            animator.SetInteger("Throw", 0);
        }
        else if (animatorStateInfo.IsTag("Throw"))
        {
            // Entering Throw raises ResetFielder to 1. The enter and exit handlers of the
            // ResetFielder-tagged state reset it to 0, along with Throw.
            animator.SetInteger("ResetFielder", 1);
        }
        else if (animatorStateInfo.IsTag("FirstClip"))
        {
            animator.SetInteger("FetchBall", 0);
        }
        else if (animatorStateInfo.IsTag("FielderIdle"))
        {
            animator.SetInteger("ReadyKeeping", 0);
            animator.SetInteger("ResetFromStumping", 0);
            animator.SetInteger("WicketKeeperState", 0);
        }
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo animatorstateinfo, int layerindex)
    {
        // Exit handling is one else-if chain, so only the first tag matched in this order is acted
        // on.
        if (animatorstateinfo.IsTag("ReturnShots"))
        {
            animator.SetInteger("BattingState", 0);
        }
        else if (animatorstateinfo.IsTag("RunningEnd"))
        {
            animator.SetInteger("RunningState", 0);
            animator.SetInteger("RunnerStartRunning", 0);

        }
        else if (animatorstateinfo.IsTag("Idle"))
        {
            animator.SetInteger("IdleSwitching", 0);
        }
        else if (animatorstateinfo.IsTag("Restart"))
        {
            // Leaving a Restart state clears ten parameters at once, returning the batting,
            // running, idle, keeping and Century values to 0.
            animator.SetInteger("Restart", 0);
            animator.SetInteger("Entry", 0);
            animator.SetInteger("ExitGround", 0);
            animator.SetInteger("BattingState", 0);
            animator.SetInteger("RunningState", 0);
            animator.SetInteger("IdleState", 0);
            animator.SetInteger("IdleSwitching", 0);
            animator.SetInteger("Century", 0);
            animator.SetInteger("WicketKeeperState", 0);
            animator.SetInteger("ReadyKeeping", 0);
        }
        else if (animatorstateinfo.IsTag("Ready"))
        {
            animator.SetInteger("ReadyToBat", 0);
            animator.SetInteger("IdleState", 0);
            animator.SetInteger("IdleSwitching", 0);
        }
        else if (animatorstateinfo.IsTag("CancelRun"))
        {
            animator.SetInteger("RunningState", 0);
        }
       
        else if (animatorstateinfo.IsTag("FirstClip"))
        {
            animator.SetInteger("ResetFielder", 0);
        }
        else if (animatorstateinfo.IsTag("Idle_Fielder"))
        {
            animator.SetInteger("IdleState", 0);
            animator.SetInteger("ReadyToField", 0);
           
        }
        else if (animatorstateinfo.IsTag("ResetFielder"))
        {
            // The exit handler repeats the entry resets for this tag and also clears FetchBall.
            animator.SetInteger("FielderCatch", 0);
            animator.SetInteger("FielderAppeal", 0);
            animator.SetInteger("Throw", 0);
            animator.SetInteger("ResetFielder", 0);
            animator.SetInteger("FetchBall", 0);
        }
        else if (animatorstateinfo.IsTag("Throw"))
        {
            animator.SetInteger("ResetFielder", 1);
        }
        else if (animatorstateinfo.IsTag("ResetBowler"))
        {
            // Leaving a ResetBowler state zeroes BowlerType, Reset and DeliverBall.
            animator.SetInteger("BowlerType", 0);
            animator.SetInteger("Reset", 0);
            animator.SetInteger("DeliverBall", 0);
        }
    }
}
