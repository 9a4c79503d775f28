/*
 * Trigger for the player's first attack. While the game runs, monsters it touches take damageOne
 * as a light attack, and towers take the same amount. Gifts are hit too, and a Range collider
 * switches itself off when it reaches a map object.
 */
using UnityEngine;

public class ColliderPlayerAttackOne : MonoBehaviour
{

    /// <summary>
    /// Melee colliders pass through map objects; only Range ones are switched off by them.
    /// </summary>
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
            monsterObject.TakeDamage(Player.instance.dtoPlayer.damageOne,(int)CategoryAttack.Light);
        }

        if (coll.tag == "Gift")
        {
            GiftObject gift = coll.gameObject.GetComponent<GiftObject>();
            gift.TakeDamage();
        }

        if (coll.tag == "tower")
        {
            TowerObject tower = coll.gameObject.GetComponent<TowerObject>();
            tower.TakeDamage(Player.instance.dtoPlayer.damageOne);
        }

        if (attackcategory == AttackColliderCategory.Range)
        {
            if (coll.tag == "MapObject")
            {
                gameObject.SetActive(false);
            }
        }
    }

}
