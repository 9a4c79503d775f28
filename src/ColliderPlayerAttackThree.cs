/*
 * Trigger for the player's third attack. While the game runs, it deals damageThree to monsters as
 * a heavy attack and to towers, and it hits gifts. A Range collider deactivates itself when it
 * reaches a map object.
 */
using UnityEngine;

public class ColliderPlayerAttackThree : MonoBehaviour {

     public AttackColliderCategory attackcategory = AttackColliderCategory.Melee;
	
void  Start ()
	{
	
	}

    void OnTriggerEnter(Collider coll)
    {
        if (!Utils.gameRun)
            return;
       
        if (coll.tag == "Monster")
        {
            MonsterObject monsterObject = coll.gameObject.GetComponent<MonsterObject>();
            monsterObject.TakeDamage(Player.instance.dtoPlayer.damageThree, (int)CategoryAttack.Heavy);
        }

        if (coll.tag == "Gift")
        {
            GiftObject gift = coll.gameObject.GetComponent<GiftObject>();
            gift.TakeDamage();
        }

        if (coll.tag == "tower")
        {
            TowerObject tower = coll.gameObject.GetComponent<TowerObject>();
            tower.TakeDamage(Player.instance.dtoPlayer.damageThree);
        }

        // Deactivating stops a ranged attack at scenery, while melee colliders ignore map objects
        // entirely.
        if(attackcategory == AttackColliderCategory.Range)
        {
            if(coll.tag=="MapObject")
            {
                gameObject.SetActive(false);
            }
        }
    }
}
