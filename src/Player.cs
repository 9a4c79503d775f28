using UnityEngine;
using System.Collections;

      /// <summary>
      /// Central player controller, reached through the static instance set in Awake. SetState
      /// records the state in Utils.statePlayer and drives the animator. For attacks, it also calls
      /// the matching attack component, adds critical-damage charge and starts a timer that either
      /// chains to the next combo step or returns to IDLE_ATTACK. TakeDamage, UpdateExp and
      /// UpdateCriticalDmg change dtoPlayer and mirror it to panelInfoPlayer, and SetGiftReward
      /// applies pickups, including timed shield and double-damage flags. All timed states share
      /// one watingIdle handle, so entering a new timed state cancels the previous pending
      /// transition.
      /// </summary>
      public class Player : MonoBehaviour
      {

      /// <summary>
      /// Set in Awake; colliders, monsters and the archer code reach the player through it.
      /// </summary>
      public static Player instance;
      public PlayerAnim playerAnim;
      public Transform myTransform;
      	public float speedRun;
      	/// <summary>
      	/// The single pending state-timer coroutine. Each timed state stops it before starting a
      	/// new one, so only the latest timer fires.
      	/// </summary>
      	IEnumerator   watingIdle;
      public DTOPlayer dtoPlayer;


      public PlayerAttackAnim colliderAttackOne;
      public PlayerAttackAnim colliderAttackTwo;
      public PlayerAttackThreeAnim colliderAttackThree;

      public PanelInfoPlayer panelInfoPlayer;

      /// <summary>
      /// Shield flag: while it is true, TakeDamage returns at once; watingReturnStateNotDie clears
      /// it.
      /// </summary>
      bool bNotDie = false;
      /// <summary>
      /// Double-damage flag, read by MonsterObject.TakeDamage and cleared by
      /// watingReturnStateX2Dmg.
      /// </summary>
      public bool bX2Dmg = false;

      public Effect_Player_Control effect_Player_Control;

      /// <summary>
      /// Combo counters read when a timer ends. In melee, 2 or 3 chains Attack1 into Attack2, and 3
      /// carries on into Attack3; both counters reset on returning to IDLE_ATTACK.
      /// </summary>
      public int stackAttack = 0;
      public int stackAttackArcher = 0;

      public PlayerArcherAttackControl playerArcherAttackControl;

      public float speedMove = 2f;
      public float speedRotate = 50f;

       	   	
          void   Awake()
                {
                   instance = this;
                }
        
        void  Start ()
	{
        // Starting in IDLE_ATTACK also stops any footstep loop.
        SetState((int)StatePlayer.IDLE_ATTACK);

        // Level is loaded from saved data, while health starts full and exp and critical charge
        // start at zero each time Start runs.
        dtoPlayer.level = DataGame.getI("DATA_LEVEL_PLAYER");
        dtoPlayer.hpCurrent = dtoPlayer.hpMax;
        dtoPlayer.expCurrent = 0f;
        dtoPlayer.timeCriticalDamage = 0f;

        panelInfoPlayer.SetValueHP(dtoPlayer.hpCurrent, dtoPlayer.hpMax);
        panelInfoPlayer.SetValueExp(dtoPlayer.expCurrent, dtoPlayer.expUpLevel);
        panelInfoPlayer.SetValueCritDmg(dtoPlayer.timeCriticalDamage, dtoPlayer.CriticalDamageMax);
        panelInfoPlayer.SetTextLevel(dtoPlayer.level);
	
	}

    /// <summary>
    /// Once gameRun is false, further hits are ignored, so death and LoseGame fire only once.
    /// The shield gift ignores them too while it lasts.
    /// </summary>
    public void TakeDamage(float takedamage)
    {
        if (!Utils.gameRun || bNotDie)
            return;

        effect_Player_Control.setActionEffectBlood();

        // Health can go below zero, and the bar is given that raw value.
        dtoPlayer.hpCurrent -= takedamage;
        panelInfoPlayer.SetValueHP(dtoPlayer.hpCurrent, dtoPlayer.hpMax);
        // TAKEDAMAGE starts a 0.5 second timer back to IDLE_ATTACK even on a killing hit; the die
        // state below then replaces its animation.
        SetState((int)StatePlayer.TAKEDAMAGE);

        if(dtoPlayer.hpCurrent<=0f)
        {
            // Random.Range(0,2) returns 0 or 1, choosing evenly between the two death animations.
            int numDie = Random.Range(0,2);

            Utils.gameRun = false;
            // The dead player does not return to idle, and its footsteps stop.
            if (watingIdle != null)
                StopCoroutine(watingIdle);
            SoundControl.instance.StopLoopFootStep();

            if (numDie == 0)
            {
                SetState((int)StatePlayer.DIESLOW);
            }
            else
            {
                SetState((int)StatePlayer.DIEJUMP);
            }

            EventControl.LoseGame.Invoke();
        }

        // The hurt sound plays on every accepted hit, including the killing one.
        SoundControl.instance.playFXHurt();

    }

    public void UpdateExp(float expAdd)
    {
        // Exp beyond the threshold is dropped. At 90 of 100, gaining 30 levels up and resets to 0
        // rather than 20, so at most one level is gained per call.
        dtoPlayer.expCurrent += expAdd;
        panelInfoPlayer.SetValueExp(dtoPlayer.expCurrent, dtoPlayer.expUpLevel);

        if(dtoPlayer.expCurrent>=dtoPlayer.expUpLevel)
        {
            dtoPlayer.level++;
            dtoPlayer.expCurrent = 0f;
            panelInfoPlayer.SetValueExp(dtoPlayer.expCurrent, dtoPlayer.expUpLevel);
            panelInfoPlayer.SetTextLevel(dtoPlayer.level);

            // The new level is saved right away, so the next Start loads it.
            DataGame.setI("DATA_LEVEL_PLAYER", dtoPlayer.level);
            SoundControl.instance.playFXLevelUp();
        }
    }

    public void UpdateCriticalDmg(float criticalDmgAdd)
    {
        // Charge only builds up while critical mode is off; during that mode, the draining
        // coroutine owns timeCriticalDamage.
        if (!dtoPlayer.BoolCriticalDmg)
        {
            dtoPlayer.timeCriticalDamage += criticalDmgAdd;
            panelInfoPlayer.SetValueCritDmg(dtoPlayer.timeCriticalDamage, dtoPlayer.CriticalDamageMax);   
        }

        // Charge can overshoot the maximum. For example, 28 + 7 = 35 with a maximum of 30 turns
        // the mode on, and the drain then starts from 35, lasting about 35 seconds.
        if (!dtoPlayer.BoolCriticalDmg && dtoPlayer.timeCriticalDamage >= dtoPlayer.CriticalDamageMax)
        {
            dtoPlayer.BoolCriticalDmg = true;
            StartCoroutine(watingCriticalDamage());
        }
             
    }

    /// <summary>
    /// The charge drains by one per second, so a charge of 10 lasts about 10 seconds, and the bar
    /// updates at each step until it shows 0.
    /// </summary>
    IEnumerator watingCriticalDamage()
    {
        float timecout = dtoPlayer.timeCriticalDamage;
        while (timecout > 0f)
        {
            dtoPlayer.timeCriticalDamage = timecout;
            panelInfoPlayer.SetValueCritDmg(dtoPlayer.timeCriticalDamage, dtoPlayer.CriticalDamageMax);   

            yield return new WaitForSeconds(1f);
            timecout--;
        }
        // The charge is reset to exactly 0 because a fractional charge leaves timecout below zero;
        // for example, 3.5 steps down to 0.5 and then -0.5.
        dtoPlayer.timeCriticalDamage = 0f;
        panelInfoPlayer.SetValueCritDmg(dtoPlayer.timeCriticalDamage, dtoPlayer.CriticalDamageMax);
        // Clearing the flag last lets UpdateCriticalDmg start charging again.
        dtoPlayer.BoolCriticalDmg = false;

    }

        	public void  SetState ( int state )
	{
        // The state is stored globally before the switch, so the timers read the latest value. A
        // value without a case only updates this field.
        Utils.statePlayer = state;

		switch  (state) 
		{
            case (int)StatePlayer.IDLE:
            playerAnim.ActionIdle();
            break;

             case (int)StatePlayer.IDLE_ATTACK:
            playerAnim.ActionIdleAttack();
            SoundControl.instance.StopLoopFootStep();
            break;

            case (int)StatePlayer.DIEJUMP:
            playerAnim.ActionDieJump();
            break;

            case (int)StatePlayer.DIESLOW:
            playerAnim.ActionDieSlow();
            break;

            case (int)StatePlayer.DEFEND:
            // Defend lasts one second before the shared timer returns the player to IDLE_ATTACK.
            playerAnim.ActionDefend();
            if (watingIdle != null)
                StopCoroutine(watingIdle);
            watingIdle = watingStateToIdle(1f);

            StartCoroutine(watingIdle);
            break;

            case (int)StatePlayer.Attack1:
             // Attack1 triggers its attack component, shows the sword trail and adds charge equal
             // to the level. Its 0.7 second timer may then chain into Attack2.
             colliderAttackOne.AttackAction();
            playerAnim.ActionAttack1();

                effect_Player_Control.SetActionEffectTrailSword();
             if (watingIdle != null)
                StopCoroutine(watingIdle);
                watingIdle = watingStateToIdle(0.7f);

            StartCoroutine(watingIdle);
            UpdateCriticalDmg(dtoPlayer.level);
            SoundControl.instance.playFXSwordAttack1();
            break;

            case (int)StatePlayer.Attack2:
             colliderAttackTwo.AttackAction();
            playerAnim.ActionAttack2();
               if (watingIdle != null)
                StopCoroutine(watingIdle);
                  watingIdle = watingStateToIdle( 0.5f );

            StartCoroutine(watingIdle);
            // Attack2 adds level + 1 charge and Attack3 adds level + 2, so a full three-step combo
            // at level 4 adds 4 + 5 + 6 = 15.
            UpdateCriticalDmg(dtoPlayer.level + 1);
                SoundControl.instance.playFXSwordAttack2();
            break;

            case (int)StatePlayer.Attack3:
            colliderAttackThree.AttackAction();
            playerAnim.ActionAttack3();
             if (watingIdle != null)
                StopCoroutine(watingIdle);
                // Attack3 has the longest timer, at 1.5 seconds, and nothing chains from it, so
                // the timer ends in IDLE_ATTACK.
                watingIdle = watingStateToIdle(1.5f);

            StartCoroutine(watingIdle);
            UpdateCriticalDmg(dtoPlayer.level + 2);
                SoundControl.instance.playFXSwordAttack3();
            break;

            case (int)StatePlayer.WALKBACK:
            playerAnim.ActionWalkBack();
            break;

            case (int)StatePlayer.TAKEDAMAGE:
            // A hit during an attack replaces that attack's timer, which breaks the combo, since
            // the new timer finds TAKEDAMAGE and goes to IDLE_ATTACK.
            playerAnim.ActionTakeDamage();
              if (watingIdle != null)
                StopCoroutine(watingIdle);
                watingIdle = watingStateToIdle(0.5f);

            StartCoroutine(watingIdle);
            break;
            
             // Running loops the footstep sound; IDLE_ATTACK, death and leaving the game stop it.
             case (int)StatePlayer.RUN:
            playerAnim.ActionRun();
            // The animator speed is reapplied from speedRun each time running starts.
            playerAnim.SetSpeedRun(speedRun);
                SoundControl.instance.playLoopFootStep();
            break;

                 case (int)StatePlayer.XOAYGAY:
            playerAnim.ActionXoayGay();
               break;

                case (int)StatePlayer.Attack1_Archer:
                // Archer attacks mirror the melee chain using stackAttackArcher and
                // watingStateToIdleArcher. PlayerArcherAttackControl launches the projectile after
                // its own delay and plays the sound.
                playerArcherAttackControl.ArcherShoot1();
                playerAnim.ActionAttack1_Archer();
                if (watingIdle != null)
                    StopCoroutine(watingIdle);
                watingIdle = watingStateToIdleArcher(0.7f);

                StartCoroutine(watingIdle);
                UpdateCriticalDmg(dtoPlayer.level);
                break;

                    case (int)StatePlayer.Attack2_Archer:
                      playerArcherAttackControl.ArcherShoot2();
                     playerAnim.ActionAttack2_Archer();
                    if (watingIdle != null)
                    StopCoroutine(watingIdle);
                    watingIdle = watingStateToIdleArcher(  0.5f );

                    StartCoroutine(watingIdle);
                     UpdateCriticalDmg(dtoPlayer.level + 1);
                    break;
                
                    case (int)StatePlayer.Attack3_Archer:
                      playerArcherAttackControl.ArcherShoot3();
                     playerAnim.ActionAttack3_Archer();
                     if (watingIdle != null)
                    StopCoroutine(watingIdle);
                    watingIdle = watingStateToIdleArcher(1.5f);

                    StartCoroutine(watingIdle);
                     UpdateCriticalDmg(dtoPlayer.level + 2);
                    break;

		}
	
	}

    public void SetSpeedRun(float value)
    {
        // Stored so the next RUN state applies it to the animator again.
        speedRun = value;
        playerAnim.SetSpeedRun(speedRun);
    }

          	IEnumerator watingStateToIdle ( float timedown )
              {
                 // When the game is not running, this waits one extra frame and then continues to
                 // the timed wait.
                 if (!Utils.gameRun)
                    yield return null;

              	yield return new WaitForSeconds (timedown);

                // After Attack1 with stackAttack 3, the timer goes to Attack2, whose own timer
                // then goes to Attack3. With stackAttack 2 it stops after Attack2, and with 1 it
                // returns straight to IDLE_ATTACK.
                if (Utils.statePlayer == (int)StatePlayer.Attack1)
                {
                    if (stackAttack == 2 || stackAttack == 3)
                    {
                        SetState((int)StatePlayer.Attack2);
                        yield break;
                    }
                }

                if (Utils.statePlayer == (int)StatePlayer.Attack2 && (stackAttack == 3))
                {
                    SetState((int)StatePlayer.Attack3);
                    yield break;
                }

                    // Ending the combo clears both counters and hides the sword trail.
                    SetState((int)StatePlayer.IDLE_ATTACK);
                    stackAttack = 0;
                    stackAttackArcher = 0;
                    effect_Player_Control.SetHideEffectTrailSword();
                    yield break;

              }

            IEnumerator watingStateToIdleArcher ( float timedown )
              {
                  // Here the trail is hidden when the timer starts rather than when it ends.
                  effect_Player_Control.SetHideEffectTrailSword();
                 if (!Utils.gameRun)
                    yield return null;

              	yield return new WaitForSeconds (timedown);

                if (Utils.statePlayer == (int)StatePlayer.Attack1_Archer)
                {
                    if (stackAttackArcher == 2 || stackAttackArcher == 3)
                    {
                        SetState((int)StatePlayer.Attack2_Archer);
                        yield break;
                    }
                }

                // Unlike the melee timer, moving on to Attack3_Archer leaves both counters as they
                // are; Attack3_Archer's own timer then returns to IDLE_ATTACK and clears them.
                if (Utils.statePlayer == (int)StatePlayer.Attack2_Archer && stackAttackArcher == 3)
                {
                    SetState((int)StatePlayer.Attack3_Archer);
                }
                else
                {
                    SetState((int)StatePlayer.IDLE_ATTACK);
                    stackAttackArcher = 0;
                    stackAttack = 0;
                }
              }

          public void  Move ( Vector3 transPos )
{
		// Translates in local space, scaled by deltaTime. Called every frame with a unit forward
		// vector and speedMove 2, it moves 2 units per second.
		myTransform.Translate (transPos * Time.deltaTime * speedMove);

}

          public void  Rotate ( Vector3 transRot )
{
		// Called each frame with a unit axis, speedRotate 50 turns 50 degrees per second.
		myTransform.Rotate (transRot * Time.deltaTime * speedRotate);

      }

          /// <summary>
          /// Gift amounts scale with gift level. Health and exp add a fifth of their maximum per
          /// level, so a level 2 health gift with a maximum of 500 adds 200, health up to its
          /// maximum. Coins add 200 gold per level.
          /// </summary>
          public void SetGiftReward(int category,int levelGift)
          {
              switch (category)
              {
                  case (int)CategoryGift.AddHP:
                      float timeaddhp = dtoPlayer.hpMax / 5f;
                      dtoPlayer.hpCurrent = Mathf.Clamp(dtoPlayer.hpCurrent + timeaddhp * levelGift, 0f, dtoPlayer.hpMax);
                      panelInfoPlayer.SetValueHP(dtoPlayer.hpCurrent, dtoPlayer.hpMax);
                      effect_Player_Control.setActionEffectHPFull();
                        SoundControl.instance.playFXCollectHP();
                      break;
                  case (int)CategoryGift.AddCriticalDmg:
                      float timeaddCritDmg = dtoPlayer.CriticalDamageMax / 5f;
                      // Goes through UpdateCriticalDmg, so it adds nothing while critical mode is
                      // already active.
                      UpdateCriticalDmg(timeaddCritDmg * levelGift);
                      effect_Player_Control.setActionEffectCritialDmgFull();
                        SoundControl.instance.playFXCollectCritialDmg();
                      break;
                  case (int)CategoryGift.AddExp:
                      float timeaddexp = dtoPlayer.expUpLevel / 5f;
                      // Goes through UpdateExp; a level 5 gift adds a full threshold's worth of
                      // exp and so always levels up.
                      UpdateExp(timeaddexp * levelGift);
                      effect_Player_Control.setActionEffectLevelUp();
                        SoundControl.instance.playFXCollectExp();
                      break;
                 
                  case (int)CategoryGift.Shield:
                      Debug.Log("bat tu");
                      // A second shield while one is active does not extend it and only plays the
                      // sound. Each gift level gives 10 seconds.
                      if (!bNotDie)
                      {
                          bNotDie = true;
                          effect_Player_Control.setActionEffectNotLoseHp();
                          StartCoroutine(watingReturnStateNotDie(levelGift*10));
                      }
                      SoundControl.instance.playFXCollectShield();
                      break;
                  case (int)CategoryGift.X2Attack:
                      // Double damage lasts 15 seconds per level, for example 30 seconds at level
                      // 2, and picking it up again does not extend it.
                      if (!bX2Dmg)
                      {
                          bX2Dmg = true;
                          effect_Player_Control.setActionEffectX2Dmg();
                          StartCoroutine(watingReturnStateX2Dmg(levelGift * 15));
                      }
                      SoundControl.instance.playFXCollectX2Dmg();
                      break;
                  case (int)CategoryGift.Coin:
                      // The gold total is saved immediately.
                      DataGame.setI("DATA_GOLD", DataGame.getI("DATA_GOLD") + 200 * levelGift);
                      effect_Player_Control.setActionEffectCoin();
                        SoundControl.instance.playFXCollectCoin();
                      break;
                 
              }
          }

          IEnumerator watingReturnStateNotDie(float time)
          {
              yield return new WaitForSeconds(time);
              bNotDie = false;
              effect_Player_Control.effectNotLoseHp.SetActive(false);
          }

          IEnumerator watingReturnStateX2Dmg(float time)
          {
              yield return new WaitForSeconds(time);
              bX2Dmg = false;
              effect_Player_Control.effectX2Dmg.SetActive(false);
          }
}
