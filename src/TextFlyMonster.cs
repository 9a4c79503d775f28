using UnityEngine;
using UnityEngine.UI;
using System.Collections;

// The damage number over a monster: shows it, floats it up for a second, then hides it.
public class TextFlyMonster : MonoBehaviour
{
    public Text txtFly;

    Vector3 startPos;

    public void SetTextFly(int number)
    {
        // The resting place is taken while hidden, so a new number restarts from there.
        if (!gameObject.activeSelf)
            startPos = transform.localPosition;

        gameObject.SetActive(true);
        txtFly.text = number.ToString();
        StopAllCoroutines();
        StartCoroutine(Fly());
    }

    IEnumerator Fly()
    {
        float time = 0f;
        transform.localPosition = startPos;
        while (time < 1f)
        {
            yield return null;
            time += Time.deltaTime;
            transform.localPosition = startPos + Vector3.up * time;
        }
        transform.localPosition = startPos;
        gameObject.SetActive(false);
    }
}
