/*
 * Tower enemy. ActionTower activates it with HP raised by wave, and a repeating timer fires its
 * single bullet at the player when the player is in range. TakeDamage lowers HP, doubling damage
 * while bX2Dmg is set, and destroys the tower at zero.
 */
using UnityEngine;

public class TowerObject : MonoBehaviour
{

    public TowerBullet bullet;
    public TowerHPSlider towerHP;
    public float HPCurrent;
    public TowerEffectControl effectControl;
    public float maxHP = 500;

    // Use this for initialization
    void Start()
    {
        InvokeRepeating("invokeShoot", 1f, 5f);
    }

    public void ActionTower()
    {
        gameObject.SetActive(true);
        // maxHP accumulates across calls: starting from 500, wave 1 gives 550, and then wave 2
        // gives 650 rather than 600.
        maxHP = maxHP + Utils.waveCurrent * 50;
        HPCurrent = maxHP;
        towerHP.SetValue(HPCurrent, maxHP);
    }

    void invokeShoot()
    {
        if (!bullet.gameObject.activeInHierarchy)
        {
            // A squared distance of 500 is a range of about 22.4 units.
            if ((transform.position - Player.instance.myTransform.position).sqrMagnitude <= 500)
            {
                bullet.SetAction(Player.instance.myTransform.position + Vector3.up * 2);
            }
        }
    }

    public void TakeDamage(float value)
    {
        HPCurrent -= Player.instance.bX2Dmg ? value * 2 : value;
        if (HPCurrent <= 0)
        {
            HPCurrent = 0;
            DestroyTower();
        }
        towerHP.SetValue(HPCurrent, maxHP);
        SoundControl.instance.playFXImpactTower();
    }

    void DestroyTower()
    {
        gameObject.SetActive(false);
        effectControl.setActionEffectDestroyTower(1f);
        SoundControl.instance.playFXTowerDestroy();
    }
}
