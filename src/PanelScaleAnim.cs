using UnityEngine;
using System.Collections;

// Opens its panel scaling up and closes it scaling down. Runs on unscaled time, because the
// game is paused (Time.timeScale 0) while the panel shows.
public class PanelScaleAnim : MonoBehaviour
{
    public float timeAnim = 0.3f;

    public void ShowPanel()
    {
        gameObject.SetActive(true);
        StopAllCoroutines();
        StartCoroutine(Scale(0f, 1f, false));
    }

    public void HidePanel()
    {
        StopAllCoroutines();
        StartCoroutine(Scale(1f, 0f, true));
    }

    IEnumerator Scale(float from, float to, bool hideAtEnd)
    {
        float time = 0f;
        transform.localScale = Vector3.one * from;
        while (time < timeAnim)
        {
            yield return null;
            time += Time.unscaledDeltaTime;
            transform.localScale = Vector3.one * Mathf.Lerp(from, to, time / timeAnim);
        }
        transform.localScale = Vector3.one * to;
        if (hideAtEnd)
            gameObject.SetActive(false);
    }
}
