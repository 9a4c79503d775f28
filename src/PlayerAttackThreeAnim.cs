using UnityEngine;
using System.Collections;

// The third swing: opens its hit box, launches the special projectile (objSkill starts at its
// parent's origin each time it is enabled and flies forward) and shows the ground effect.
public class PlayerAttackThreeAnim : MonoBehaviour
{
    public GameObject colliderAttack;
    public GameObject objSkill;
    public Effect_Player_Control effect_Player_Control;
    public float timeAttack = 0.3f;
    public float timeSkill = 1.5f;

    public void AttackAction()
    {
        colliderAttack.SetActive(true);
        objSkill.SetActive(true);
        effect_Player_Control.setActionEffectSkill3Ground();
        StartCoroutine(watingHideObject(timeAttack, colliderAttack));
        StartCoroutine(watingHideObject(timeSkill, objSkill));
    }

    IEnumerator watingHideObject(float time, GameObject obj)
    {
        yield return new WaitForSeconds(time);
        obj.SetActive(false);
    }
}
