using UnityEngine;
using System.Collections;

// Opens a sword hit box for one swing. Sits on an active object, since colliderAttack is
// inactive between swings.
public class PlayerAttackAnim : MonoBehaviour
{
    public GameObject colliderAttack;
    public float timeAttack = 0.3f;

    public void AttackAction()
    {
        colliderAttack.SetActive(true);
        StartCoroutine(watingCloseAttack());
    }

    IEnumerator watingCloseAttack()
    {
        yield return new WaitForSeconds(timeAttack);
        colliderAttack.SetActive(false);
    }
}
