/*
 * In-game HUD for the wave number, kill progress and a combo counter, plus the pause button. Each
 * SetCombo call increments the combo, replays the combo effect from its first frame and restarts a
 * two-second timer. If no further call arrives within that window, the effect hides and the combo
 * resets to zero.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class PanelInfoGame : MonoBehaviour
{

    public Text txtWave;
    public Text txtKill;
    public PanelPauseGame panelPauseGame;
    public Text txtcombo;
    public Animator animCombo;
    private int combo = 0;
    private IEnumerator _watingComboReturn;
    // Use this for initialization
    void Start()
    {

    }

    public void ButtonPauseGame()
    {
        // Pausing is only allowed while the game runs, but the click sound plays either way.
        if (Utils.gameRun)
        {
            Time.timeScale = 0;
            panelPauseGame.Show();
        }
        SoundControl.instance.playFXButtonClick();
    }

    public void SetWave(int wave)
    {
        txtWave.text = "Wave " + wave;
    }

    public void SetKillNum(int numCurrent, int numMax)
    {
        txtKill.text = "Kill " + numCurrent + "/" + numMax;
    }

    public void SetCombo()
    {
        combo++;
        txtcombo.text = "x " + combo;
        animCombo.gameObject.SetActive(true);
        animCombo.Play("EffectComboAnim", 0, 0);
        if (_watingComboReturn != null)
        {
            StopCoroutine(_watingComboReturn);
        }
        _watingComboReturn = watingComboReturn();
        StartCoroutine(_watingComboReturn);
    }

    IEnumerator watingComboReturn()
    {
        yield return new WaitForSeconds(2f);
        animCombo.gameObject.SetActive(false);
        combo = 0;
    }
}
