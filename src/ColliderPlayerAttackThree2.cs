/*
 * Moving strike for the player's damageThree2 attack. Each time it is enabled, it snaps back to
 * its parent's origin, plays a sword sound and then travels forward at 10 units per second. While
 * the game runs, it hurts the monsters, gifts and towers it meets.
 */
using UnityEngine;

public class ColliderPlayerAttackThree2 : MonoBehaviour {

    public Player player;
	
	void  Start () 
	{
	
	}

    void OnEnable()
    {
        transform.localPosition = Vector3.zero;
        SoundControl.instance.playFXSwordAttack4();
    }

	void Update () {

        if (gameObject.activeInHierarchy)
        {
            transform.Translate(Vector3.forward * Time.deltaTime * 10f);
        }
	
	}

    void OnTriggerEnter(Collider coll)
    {
        if (!Utils.gameRun)
            return;

        if (coll.tag == "Monster")
        {
            MonsterObject monsterObject = coll.gameObject.GetComponent<MonsterObject>();
            // Monster damage is read from the player field set on this component, but tower damage
            // below is read from Player.instance.
            monsterObject.TakeDamage(player.dtoPlayer.damageThree2, (int)CategoryAttack.SpecialAttack2);
        }

        if (coll.tag == "Gift")
        {
            GiftObject gift = coll.gameObject.GetComponent<GiftObject>();
            gift.TakeDamage();
        }

        if (coll.tag == "tower")
        {
            TowerObject tower = coll.gameObject.GetComponent<TowerObject>();
            tower.TakeDamage(Player.instance.dtoPlayer.damageThree2);
        }
    }
}
