/*
 * Monster attack trigger: while the game runs, any collider tagged Player that enters it takes the
 * monster's damage value.
 */
using UnityEngine;

public class ColliderMonsterAttack : MonoBehaviour {

    public MonsterObject monsterObject;

    void  Start ()
	{
	
	}

    void OnTriggerEnter(Collider coll)
    {
        if (!Utils.gameRun)
            return;

        if (coll.tag == "Player")
        {
            Player player = coll.gameObject.GetComponent<Player>();
            player.TakeDamage(monsterObject.dtoMonster.damage);
        }
    }
}
