/*
 * A one-button dialog. ShowPanelOk activates it with text, a colour and an optional callback, and
 * OK runs that callback before clearing the animator flag. Only EventEnd actually deactivates the
 * object.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelConfigOk : MonoBehaviour
{

    public Text txtInfo;
    public Animator mAnimator;
    private ButtonOK delegateButtonOk;

    // Use this for initialization
    void Start()
    {

    }
    public void ShowPanelOk(ButtonOK actionButton, string content, Color color)
    {
        gameObject.SetActive(true);
        delegateButtonOk = actionButton;
        txtInfo.text = content;
        txtInfo.color = color;
    }
    public void ButtonOK()
    {
        if (delegateButtonOk != null)
            delegateButtonOk();
        Hide();
        SoundControl.instance.playFXButtonClick();
    }
    void Hide()
    {
        mAnimator.SetBool("state", false);
    }
    public void EventEnd()
    {
        gameObject.SetActive(false);
    }
}
