/*
 * Runs one monster's life. CreatedModel sets its stats from the current wave, spawns its model
 * under transParentMonster and starts it wandering. TakeDamage applies each hit to health, UI and
 * the movement component, then either schedules a return to random movement or calls Die. Die
 * stops navigation, counts the kill, gives the player exp and starts a delayed shrink that ends by
 * destroying the object. The monster's state lives in monsterMove.stateMonster, which this class
 * and MonsterMove both read and write.
 */
using UnityEngine;
using System.Collections;

public class MonsterObject : MonoBehaviour {

	public Transform transParentMonster;
	GameObject monsterModel;
    public MonsterAnim monsterAnim;

    GameObject monsterObject;
    public DTOMonster dtoMonster;

    public MonsterMove monsterMove;

    public UICanvasWorldMonster uiCanvasWorldMonster;

    /// <summary>
    /// Pending return-to-movement coroutine, kept so that a new hit can stop it and start a fresh
    /// one.
    /// </summary>
    IEnumerator watingReturnState;
    public ColliderMonsterAttack Collider_Monster_Attack;

    public EffectMonsterControl effectMonsterControl;

	void  Start ()
	{
	
	}

    /// <summary>
    /// Sets monsterMove and monsterAnim, which TakeDamage and Die then use.
    /// </summary>
    public void CreatedModel(GameObject modelMonster)
    {
        dtoMonster.id = gameObject.GetInstanceID();
        // Level is one above the current wave value; for example, wave 2 gives level 3.
        dtoMonster.level = Utils.waveCurrent + 1;
        dtoMonster.hpCurrent = dtoMonster.hpMax;
        // View range grows by 50 per wave from 100 and is capped at 1000: wave 4 gives 300, and
        // wave 18 or later gives 1000.
        dtoMonster.viewRange = Mathf.Clamp(100 + Utils.waveCurrent * 50,100,1000);

        monsterModel = Instantiate(modelMonster, Vector3.zero, Quaternion.identity) as GameObject;
        // The model is kept inactive while it is parented and reset, so it appears only once it
        // sits at the parent's origin.
        monsterModel.SetActive(false);
        monsterModel.transform.SetParent(transParentMonster);
        monsterModel.transform.localScale = new Vector3(1f, 1f, 1f);
        monsterModel.transform.localPosition = Vector3.zero;
        monsterModel.transform.localRotation = Quaternion.identity;
        monsterModel.SetActive(true);

        monsterMove = gameObject.GetComponent<MonsterMove>();
        monsterMove.stateMonster = (int)StateMonster.RandomMove;

        // Each monster gets its own random attack delay between 1 and 2 seconds.
        monsterMove.delayAttack = Random.Range(1f,2f);

        monsterAnim = monsterModel.GetComponent<MonsterAnim>();
        monsterAnim.ActionWalk();

        uiCanvasWorldMonster.setValue(dtoMonster.hpCurrent, dtoMonster.hpMax);
    }

    public void Damage()
    {
        // Enables the attack trigger for one second; during that window, ColliderMonsterAttack
        // hurts the player on contact.
        Collider_Monster_Attack.gameObject.SetActive(true);
        StartCoroutine(wartingEndDamage());
    }

    IEnumerator wartingEndDamage()
    {
        yield return new WaitForSeconds(1f);
        Collider_Monster_Attack.gameObject.SetActive(false);
    }

    public void TakeDamage( float takedamage,int categoryAttack)
    {
        // Hits on a dead monster are ignored, so Die and the kill count run once per monster.
        if(monsterMove.stateMonster==(int)StateMonster.Die)
        {
            return;
        }

        // The double damage gift doubles every hit while it lasts.
        if (Player.instance.bX2Dmg)
            takedamage *= 2;

        UIGamePlay.instance.SetCombo();

        effectMonsterControl.setActionEffectHit(transform.position + Vector3.up*2f);

        // Hit strength is categoryAttack*2 minus armor/30, kept between 1 and 3. For example, a
        // category value of 2 with armor 60 gives 4 - 2 = 2, while very high armor floors it at 1.
        monsterMove.TakeDamage(Mathf.Clamp(categoryAttack*2 - dtoMonster.armor / 30f, 1f, 3f));
        dtoMonster.hpCurrent -= takedamage;
        uiCanvasWorldMonster.SetFlyText((int)takedamage);
        uiCanvasWorldMonster.setValue(dtoMonster.hpCurrent, dtoMonster.hpMax);
        // The state stays TakeDamage until the coroutine below restores RandomMove, or until Die
        // sets Die.
        monsterMove.stateMonster = (int)StateMonster.TakeDamage;

        if (monsterAnim!=null)
        {
         monsterAnim.ActionHit();   
        }

         uiCanvasWorldMonster.setValue(dtoMonster.hpCurrent, dtoMonster.hpMax);  

        if (dtoMonster.hpCurrent <= 0f)
        {
            // The pending return to movement is stopped before Die, so nothing else is left
            // waiting on this monster.
            if (watingReturnState != null)
                StopCoroutine(watingReturnState);

            Die();
        }
        else
        {
            // Each new hit restarts the one-second wait, so repeated hits keep the monster in
            // TakeDamage.
            if (watingReturnState != null)
                StopCoroutine(watingReturnState);

            watingReturnState = watingReturnStateAffterTakeDamage();

            StartCoroutine(watingReturnState);
        }

    }
	
	public void  Die ()
	{
        monsterMove.stateMonster = (int)StateMonster.Die;
        // Stopping the NavMeshAgent halts path following, so the body stays where it fell.
        monsterMove.navMeshAgent.Stop();
        monsterAnim.ActionDie();

        // The kill count is global in Utils; MonsterControl gets the new total, and the player
        // gets this monster's exp.
        Utils.numMonsterKill++;
        MonsterControl.instance.SetKillNum(Utils.numMonsterKill);
        Player.instance.UpdateExp(dtoMonster.exp);

        StartCoroutine(watingAfterDieScale());
        SoundControl.instance.playFXMonsterDie();
	}

    IEnumerator watingReturnStateAffterTakeDamage()
    {
        yield return new WaitForSeconds(1f);

        // The monster may have died during the wait, so death is not overwritten with RandomMove.
        if(monsterMove.stateMonster!=(int)StateMonster.Die)
        {
            monsterMove.stateMonster = (int)StateMonster.RandomMove;
            monsterMove.ResumeTakeDamage();
        }
    }

    IEnumerator watingAfterDieScale()
    {
        // The body stays for 5 seconds, then shrinks by 0.02 per frame, about 50 frames from scale
        // 1. After that, the die effect plays and the object is destroyed 1.5 seconds later.
        yield return new WaitForSeconds(5f);
        while (transform.localScale.x>0f)
        {
             yield return new WaitForEndOfFrame();
             float scaletru = 0.02f;
             Vector3 scale = transform.localScale;
             scale.x -= scaletru;
             scale.y -= scaletru;
             scale.z -= scaletru;
             transform.localScale = scale;
        }

        effectMonsterControl.setActionEffectDie();
        Destroy(gameObject,1.5f);
        
    }
}
