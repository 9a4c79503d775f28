/*
 * Pause menu. Show opens it with a scale animation, syncs the toggles, stops the music and
 * requests an interstitial ad. Continue restores Time.timeScale to 1, clears the pause flag and
 * restarts the music. Reload and Menu reset timeScale before loading a scene, because timeScale
 * persists across scene loads, and they stop the footstep loop. Sound and music are stored as
 * floats where 0 means off.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelPauseGame : MonoBehaviour
{
    public Toggle toggleSound;
    public Toggle toggleMusic;
    public PanelScaleAnim panelScaleAnim;

    // Use this for initialization
    void Start()
    {
    }

    public void Show()
    {
        panelScaleAnim.ShowPanel();
        LoadToggleSoundMusic();
        SoundControl.instance.stopMusicGame();
        AdmobControl.instance.showInterstitial();
    }

    public void Button_Continue()
    {
        panelScaleAnim.HidePanel();
        Utils.gamePause = false;
        Time.timeScale = 1;
        SoundControl.instance.playFXButtonClick();
        SoundControl.instance.playMusicGame();
    }

    public void Button_Reload()
    {
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevelName);
        SoundControl.instance.StopLoopFootStep();
        SoundControl.instance.playFXButtonClick();
    }

    public void ButtonMenu()
    {
        Time.timeScale = 1;
        Application.LoadLevel("GameHome");
        SoundControl.instance.StopLoopFootStep();
        SoundControl.instance.playFXButtonClick();
    }

    public void Button_Sound()
    {
        // Flips only between 0 and 1. Any nonzero stored value, such as 0.5, counts as on and
        // becomes 0.
        if (DataGame.getF("DATA_SOUND") == 0)
        {
            DataGame.setF("DATA_SOUND", 1);
        }
        else
        {
            DataGame.setF("DATA_SOUND", 0);
        }
        LoadToggleSoundMusic();
        SoundControl.instance.playFXButtonClick();
    }

    public void Button_Music()
    {
        if (DataGame.getF("DATA_MUSIC") == 0)
        {
            DataGame.setF("DATA_MUSIC", 1);
            SoundControl.instance.playMusicGame();
        }
        else
        {
            DataGame.setF("DATA_MUSIC", 0);
            SoundControl.instance.stopMusicGame();
        }
        LoadToggleSoundMusic();
        SoundControl.instance.playFXButtonClick();
    }

    private void LoadToggleSoundMusic()
    {
        // A toggle is on when its setting is 0, so an on toggle here shows that sound or music is
        // muted.
        if (DataGame.getF("DATA_SOUND") == 0)
        {
            toggleSound.isOn = true;
        }
        else
        {
            toggleSound.isOn = false;
        }

        if (DataGame.getF("DATA_MUSIC") == 0)
        {
            toggleMusic.isOn = true;
        }
        else
        {
            toggleMusic.isOn = false;
        }
    }
}
