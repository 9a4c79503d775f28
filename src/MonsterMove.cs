/*
 * Drives one monster's NavMeshAgent through a state machine in Update. The monster patrols between
 * random patrol points and switches to chasing when the player comes within catch range. Inside
 * attack range it stops, faces the player and attacks on a repeating timer, and it drops back to
 * chasing when the player leaves. In TakeDamage it slides backward instead. Agent speed and
 * acceleration scale with the wave on every enable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MonsterMove : MonoBehaviour
{

    public Transform myTransform;
    public Rigidbody myRigibody;
    public NavMeshAgent navMeshAgent;

    public MonsterObject monsterObject;

    /// <summary>
    /// Holds the running attack coroutine, so a new entry into Attack can stop the old loop before
    /// starting another.
    /// </summary>
    IEnumerator watingAttack;

    Vector3 moveTo = Vector3.zero;
    /// <summary>
    /// Both ranges are compared with squared distance, so 10 means about 3.16 units and 100 means
    /// 10 units.
    /// </summary>
    public float distanceStopMove = 10;
    public float distanceStopCatch = 100;

    [HideInInspector]
    public int stateMonster = (int)StateMonster.StateNull;

    public float delayAttack = 2f;
    Vector3 posAttack = Vector3.zero;

    float speedTakeDamage = 2;

    // Start is called before the first frame update
    void Start()
    {

    }

    private void OnEnable()
    {
        SetAtribute();
    }

    void SetAtribute()
    {
        // Integer division halves the wave before clamping, so wave 7 gives speed 3, and wave 1
        // gives 0, which is raised to 2.
        navMeshAgent.speed = Mathf.Clamp(Utils.waveCurrent / 2, 2, 6);
        navMeshAgent.acceleration = Mathf.Clamp(Utils.waveCurrent / 2, 1, 6);
        RandomMove();
    }

    void Update()
    {
        if (stateMonster == (int)StateMonster.StateNull || stateMonster == (int)StateMonster.Die || !Utils.gameRun)
        {
            return;
        }

        if (stateMonster == (int)StateMonster.TakeDamage)
        {
            // Moves along the monster's own backward axis at the speed set by TakeDamage and skips
            // all chase logic.
            myTransform.Translate(Vector3.back * Time.deltaTime * speedTakeDamage);
            return;
        }

        if ((myTransform.position - Player.instance.myTransform.position).sqrMagnitude <= distanceStopCatch && stateMonster == (int)StateMonster.RandomMove)
        {
            stateMonster = (int)StateMonster.Catch;
        }

        if ((myTransform.position - Player.instance.myTransform.position).sqrMagnitude <= distanceStopMove && stateMonster == (int)StateMonster.Catch)
        {
            // The spot is stored and reapplied every frame in Attack, so the monster stays pinned
            // in place while attacking.
            posAttack = myTransform.position;
            stateMonster = (int)StateMonster.Attack;

            myTransform.LookAt(Player.instance.myTransform);

            if (watingAttack != null)
            {
                StopCoroutine(watingAttack);
            }

            monsterObject.monsterAnim.ActionIdle();

            watingAttack = watingAttackDelay(delayAttack);
            StartCoroutine(watingAttack);
        }
        else if ((myTransform.position - Player.instance.myTransform.position).sqrMagnitude > distanceStopMove && stateMonster == (int)StateMonster.Attack)
        {
            stateMonster = (int)StateMonster.Catch;
        }

        if (stateMonster == (int)StateMonster.RandomMove)
        {
            // stoppingDistance is compared with a squared distance here, so a stoppingDistance of
            // 4 means 2 units; reaching it picks a new patrol point.
            if ((transform.position - moveTo).sqrMagnitude <= navMeshAgent.stoppingDistance)
            {
                RandomMove();
            }
        }

        if (stateMonster == (int)StateMonster.Catch)
        {
            monsterObject.monsterAnim.ActionWalk();

            // The destination copies the player's x and z, with y forced to 0.
            moveTo.Set(Player.instance.myTransform.position.x, 0, Player.instance.myTransform.position.z);
            navMeshAgent.SetDestination(moveTo);
        }

        if (stateMonster == (int)StateMonster.Attack)
        {
            myTransform.position = posAttack;
        }

        Debug.DrawLine(myTransform.position, moveTo);
    }

    void RandomMove()
    {
        if (monsterObject.monsterAnim != null)
        {
            monsterObject.monsterAnim.ActionWalk();
        }

        int r = Random.Range(0, MonsterControl.instance.lstPathMoveMonster.Length);
        moveTo = MonsterControl.instance.lstPathMoveMonster[r].position;

        navMeshAgent.SetDestination(moveTo);
    }

    public void TakeDamage(float speedTakeDamage)
    {
        this.speedTakeDamage = speedTakeDamage;
        // The agent holds still while the hit pushes the monster back.
        navMeshAgent.Stop();
    }

    public void ResumeTakeDamage()
    {
        navMeshAgent.Resume();
    }

    /// <summary>
    /// With the default delay of 2, the first attack lands 2 seconds after entering Attack and then
    /// every 2 seconds. A wait that ends in TakeDamage skips that swing, and Die ends the loop.
    /// </summary>
    IEnumerator watingAttackDelay(float second)
    {
        while(stateMonster == (int)StateMonster.Attack && Utils.gameRun)
        {
            yield return new WaitForSeconds(second);
            if (stateMonster == (int)StateMonster.Die)
            {
                break;
            }
            else if (stateMonster == (int)StateMonster.TakeDamage)
            {
            }
            else
            {
                monsterObject.monsterAnim.ActionAttack();
                monsterObject.Damage();
            }
        }
    }
}
