/*
 * Game-over screen. Show activates it, plays the lose sound, stops the music and requests an
 * interstitial ad. A coroutine then reveals the title, the kill count, the high score and the
 * buttons one second apart, and finally reports the stored high score to the leaderboard service.
 * Menu and Reload load scenes, and TopScore opens the leaderboard.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PanelGameOver : MonoBehaviour
{

    public GameObject textGameOver;
    public GameObject groupKill;
    public GameObject groupHightScore;
    public GameObject groupButton;
    public Text txtKill;
    public Text txtHightScore;
    // Use this for initialization
    void Start()
    {

    }

    public void Show()
    {
        gameObject.SetActive(true);
        StartCoroutine(watingShowGameOver());
        SoundControl.instance.playFXPanelLoseShow();
        SoundControl.instance.stopMusicGame();
        AdmobControl.instance.showInterstitial();
    }

    public void ButtonMenu()
    {
        Application.LoadLevel("GameHome");
        SoundControl.instance.playFXButtonClick();
    }

    public void ButtonReload()
    {
        Application.LoadLevel(Application.loadedLevelName);
        SoundControl.instance.playFXButtonClick();
    }

    public void ButtonTopScore()
    {
        SoundControl.instance.playFXButtonClick();
        Plugin.GameServiceController.instance.ShowLeaderboard();
    }

    /// <summary>
    /// WaitForSeconds counts scaled time, so this sequence stalls if Time.timeScale is 0. Otherwise
    /// the buttons appear after about four seconds.
    /// </summary>
    private IEnumerator watingShowGameOver()
    {
        yield return new WaitForSeconds(1f);
        textGameOver.SetActive(true);
        yield return new WaitForSeconds(1f);
        groupKill.SetActive(true);
        txtKill.text = Utils.numKillScore.ToString();
        yield return new WaitForSeconds(1f);
        groupHightScore.SetActive(true);
        txtHightScore.text = DataGame.getI("HIGHT_KILL").ToString();
        yield return new WaitForSeconds(1f);
        groupButton.SetActive(true);
        Plugin.GameServiceController.instance.ReportScore(DataGame.getI("HIGHT_KILL"));
    }
}
