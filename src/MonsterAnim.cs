using UnityEngine;
using System.Collections;

/// <summary>
/// Cross-fades a monster model's legacy Animation clips. Attacks and deaths pick a random clip, and
/// an attack returns to fight idle after one second unless a death cancels that wait.
/// </summary>
public class MonsterAnim : MonoBehaviour {
	
	public Animation myAnimation;
	
	 void  Start ()
	{
		
	}
	
	public void  ActionIdle ()
	{
		myAnimation.CrossFade ("fight idle");
	}
	
	public void  ActionWalk ()
	{
		myAnimation.CrossFade ("walk");
	}
	
	public void  ActionRun ()
	{
		myAnimation.CrossFade ("run");
	}
	
	public void  ActionAttack ()
	{
        // With ints, Random.Range excludes the upper bound, so this picks one of the four cases 0
        // to 3 with equal chance.
        int numAttack = Random.Range(0,4);
        switch (numAttack)
        {
            case 0:  myAnimation.CrossFade ("attack1"); break;
            case 1:  myAnimation.CrossFade ("attack2"); break;
            case 2:  myAnimation.CrossFade ("attack3"); break;
            case 3:  myAnimation.CrossFade ("spear"); break;
        }
        StartCoroutine(watingIdle(1f));
	}
	
	public void  ActionHit ()
	{
		myAnimation.CrossFade ("hit");
	}
	
	public void  ActionDie ()
	{
        // Cancels any pending return to idle, so fight idle cannot replace the death clip.
        StopAllCoroutines();
        int numDie = Random.Range(0, 2);
        switch (numDie)
        {
            case 0: myAnimation.CrossFade("die1"); break;
            case 1: myAnimation.CrossFade("die2"); break;
        }
   	}

    IEnumerator watingIdle(float timedown)
    {
        yield return new WaitForSeconds(timedown);
        ActionIdle();
    }
}
