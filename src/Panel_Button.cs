/*
 * Home-screen buttons: Start shows the stored HIGHT_KILL count, and the handlers load the GamePlay
 * scene through the loading canvas, open achievements or the options panel, each with a click
 * sound.
 */
using UnityEngine;
using UnityEngine.UI;
using Plugin;

public class Panel_Button : MonoBehaviour {

    //Reference
    public Text txtHightKill;
    public PanelOption panelOption;

	// Use this for initialization
	void Start () {
        txtHightKill.text = "HIGH KILL " + DataGame.getI("HIGHT_KILL");
	}

    public void ButtonPlay()
    {
        UICanvasLoading.instance.StartLoading("GamePlay");

        SoundControl.instance.playFXButtonClick();
    }

    public void ButtonQuest()
    {
        SoundControl.instance.playFXButtonClick();

        GameServiceController.instance.ShowAchievement();
    }

    public void ButtonOption()
    {
        panelOption.Show();

        SoundControl.instance.playFXButtonClick();
    }
}
