using UnityEngine;

/// <summary>
/// Maps each player action to one integer value of the Animator's "state" parameter, while
/// SetSpeedRun sets the "speed" float. Player.SetState is the caller that picks which action runs.
/// </summary>
public class PlayerAnim : MonoBehaviour {

	public Animator mAnimator;
    /// <summary>
    /// Every action writes this one parameter, so the last call wins. Changing a number here means
    /// changing the matching transitions in the animator controller too.
    /// </summary>
    string state = "state";
	
	 void  Start ()
	{
		
	}
	
	public void  ActionIdle ()
	{
        mAnimator.SetInteger(state, 0);
	}

    public void ActionIdleAttack()
    {
        mAnimator.SetInteger(state, 1);
    }

    public void ActionDieJump ()
	{
        mAnimator.SetInteger(state, 2);
	}

    public void ActionDieSlow()
    {
            mAnimator.SetInteger(state, 3);
    }
	
	public void  ActionDefend ()
	{
        mAnimator.SetInteger(state, 4);
	}
	
	public void  ActionAttack1 ()
	{
        mAnimator.SetInteger(state, 5);
	}
	
	public void  ActionAttack2()
	{
        mAnimator.SetInteger(state, 6);
	}

    public void ActionAttack3()
    {
        mAnimator.SetInteger(state, 7);
    }

    public void ActionWalkBack()
    {
        mAnimator.SetInteger(state, 8);
    }
	
	public void  ActionTakeDamage ()
	{
        mAnimator.SetInteger(state, 10);
	}
	
	public void  ActionRun()
	{
        mAnimator.SetInteger(state,11);
	}

      
    public void SetSpeedRun(float speed)
    {
        // Set each time RUN is entered through Player.SetState, and again whenever
        // Player.SetSpeedRun changes the speed.
        mAnimator.SetFloat("speed", speed);
    }

    public void ActionXoayGay()
    {
        mAnimator.SetInteger(state, 12);
    }

    public void ActionAttack1_Archer()
    {
        mAnimator.SetInteger(state, 14);
    }

    public void ActionAttack2_Archer()
    {
        mAnimator.SetInteger(state, 15);
    }

    public void ActionAttack3_Archer()
    {
        mAnimator.SetInteger(state, 16);
    }
}
