using UnityEngine;
using System.Collections;

// A monster's hit and death effects. Sits on an active object; the effects are other objects
// (children), shown and hidden shortly after.
public class EffectMonsterControl : MonoBehaviour
{
    public GameObject effectHit;
    public GameObject effectDie;

    public void setActionEffectHit(Vector3 pos)
    {
        effectHit.transform.position = pos;
        effectHit.SetActive(true);
        StartCoroutine(watingHideObject(0.5f, effectHit));
    }

    public void setActionEffectDie()
    {
        effectDie.SetActive(true);
        StartCoroutine(watingHideObject(1f, effectDie));
    }

    IEnumerator watingHideObject(float time, GameObject obj)
    {
        yield return new WaitForSeconds(time);
        obj.SetActive(false);
    }
}
