/*
 * Options dialog whose sound and music sliders are persisted through DataGame. The sliders load
 * the stored values on Start and on each Show, and moving a slider writes its value back
 * immediately. Music changes also update the playing music volume. OK only clears the animator
 * flag, and EveneEndAnim deactivates the object.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelOption : MonoBehaviour
{

    public Slider sliderSound;
    public Slider sliderMusic;
    public Animator myAnimator;
    // Use this for initialization
    void Start()
    {
        LoadSoundMusic();
    }

    public void Show()
    {
        gameObject.SetActive(true);
        myAnimator.SetBool("state", true);
        LoadSoundMusic();
    }

    public void EveneEndAnim()
    {
        gameObject.SetActive(false);
    }
    public void ButtonOk()
    {
        myAnimator.SetBool("state", false);
        SoundControl.instance.playFXButtonClick();
    }

    public void ChangeValueSound()
    {
        DataGame.setF("DATA_SOUND", sliderSound.value);
    }
    public void ChangeValueMusic()
    {
        DataGame.setF("DATA_MUSIC", sliderMusic.value);
        SoundControl.instance.setVolumeMusicGame();
    }
    private void LoadSoundMusic()
    {
        sliderMusic.value = DataGame.getF("DATA_MUSIC");
        sliderSound.value = DataGame.getF("DATA_SOUND");
    }
}
