/*
 * Shows the destroy effect and hides it again after the given number of seconds. The coroutine
 * runs on this component, so the component must stay active for the hide to happen.
 */
using UnityEngine;
using System.Collections;

public class TowerEffectControl : MonoBehaviour
{

    public GameObject effectDestroy;
    // Use this for initialization
    void Start()
    {

    }

    public void setActionEffectDestroyTower(float timeHide)
    {
        effectDestroy.SetActive(true);
        StartCoroutine(watingActionHide(timeHide));
    }

    IEnumerator watingActionHide(float timeHide)
    {
        yield return new WaitForSeconds(timeHide);
        effectDestroy.SetActive(false);
    }
}
