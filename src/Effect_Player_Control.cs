/*
 * Turns player visual effects on when gameplay code asks for them. Most setAction methods activate
 * an effect and start watingHideObject to switch it off after a fixed delay: 0.4 seconds for blood
 * and 1 second for the others. The trail is toggled by its own pair of methods, and this class
 * only ever switches the not-lose-HP and double-damage effects on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Effect_Player_Control : MonoBehaviour
{
    public GameObject effectSkill3Ground;
    public GameObject effectBlood;
    public GameObject effectHPFull;
    public GameObject effectCritialDmgFull;
    public GameObject effectLevelUp;
    public GameObject effectNotLoseHp;
    public GameObject effectX2Dmg;
    public GameObject effectCoin;

    public GameObject effectTrailSword;

    // Start is called before the first frame update
    void Start()
    {

    }

    public void SetActionEffectTrailSword()
    {
        effectTrailSword.SetActive(true);

    }

    public void SetHideEffectTrailSword()
    {
        effectTrailSword.SetActive(false);
    }

    public void setActionEffectSkill3Ground()
    {
        effectSkill3Ground.SetActive(true);
        StartCoroutine(watingHideObject(1f, effectSkill3Ground));
    }



    public void setActionEffectBlood()
    {
        effectBlood.SetActive(true);
        StartCoroutine(watingHideObject(0.4f, effectBlood));
    }

    public void setActionEffectHPFull()
    {
        effectHPFull.SetActive(true);
        StartCoroutine(watingHideObject(1f, effectHPFull));
    }

    public void setActionEffectCritialDmgFull()
    {
        effectCritialDmgFull.SetActive(true);
        StartCoroutine(watingHideObject(1f,effectCritialDmgFull));
    }

    public void setActionEffectLevelUp()
    {
        effectLevelUp.SetActive(true);
        StartCoroutine(watingHideObject(1f,effectLevelUp));
    }

    public void setActionEffectNotLoseHp()
    {
        effectNotLoseHp.SetActive(true);
    }

    public void setActionEffectX2Dmg()
    {
        effectX2Dmg.SetActive(true);
    }

    public void setActionEffectCoin()
    {
        effectCoin.SetActive(true);

        StartCoroutine(watingHideObject(1f, effectCoin));

    }

    /// <summary>
    /// Each call runs its own timer, so triggering an effect again before it hides does not extend
    /// it, because the earlier coroutine still switches the object off at its original time. If
    /// this component's object is deactivated, its coroutines stop and the effect stays visible.
    /// </summary>
    IEnumerator watingHideObject(float time, GameObject obj)
    {
        yield return new WaitForSeconds(time);
        obj.SetActive(false);
    }
}
