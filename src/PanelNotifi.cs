/*
 * Shows a text message in the given colour by activating the object. Nothing here hides it; it
 * stays active until EventEnd deactivates it.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelNotifi : MonoBehaviour
{

    public Text txtInfo;
    public Animator mAnimator;
    // Use this for initialization
    void Start()
    {

    }
    public void ShowPanelNotifi(string content, Color color)
    {
        gameObject.SetActive(true);
        txtInfo.text = content;
        txtInfo.color = color;
    }
    public void EventEnd()
    {
        gameObject.SetActive(false);
    }
}
