using UnityEngine;
using System.Collections;

// The hit effect of a chest: shown where the chest is hit, hidden half a second later.
public class EffectChestControl : MonoBehaviour
{
    public GameObject effectHit;

    public void setActionEffectHit(Vector3 pos)
    {
        effectHit.transform.position = pos;
        effectHit.SetActive(true);
        StartCoroutine(watingHideObject(0.5f, effectHit));
    }

    IEnumerator watingHideObject(float time, GameObject obj)
    {
        yield return new WaitForSeconds(time);
        obj.SetActive(false);
    }
}
