/*
 * A Yes/No dialog shown with text, a colour and a Yes callback. Yes runs the callback and then
 * falls through to No, so both buttons play the click and clear the animator flag. The object is
 * only deactivated when EventEnd runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelConfigYesNo : MonoBehaviour
{
    public Text txtInfo;
    public Animator mAnimator;
    private ButtonYes delegateButtonYes;
    // Use this for initialization
    void Start()
    {

    }
    public void ShowPanelYesNo(ButtonYes actionButtonYes, string content, Color color)
    {
        gameObject.SetActive(true);
        delegateButtonYes = actionButtonYes;
        txtInfo.text = content;
        txtInfo.color = color;
    }
    public void ButtonYes()
    {
        if (delegateButtonYes != null)
            delegateButtonYes();
        ButtonNo();
    }
    public void ButtonNo()
    {
        mAnimator.SetBool("state", false);
        SoundControl.instance.playFXButtonClick();
    }
    public void EventEnd()
    {
        gameObject.SetActive(false);
    }
}
