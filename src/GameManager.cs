/*
 * Runs the wave cycle. Start resets the shared Utils counters and resumes at the saved wave, and
 * while enabled the component listens for EndWave and LoseGame. EndWave advances the wave, saves a
 * new best, raises StartGame and reports wave achievements. LoseGame shows the game-over panel.
 */
using UnityEngine;
using Plugin;

public class GameManager : MonoBehaviour
{

    public PanelGameOver panelGameOver;

    // Use this for initialization
    void Start()
    {
        Utils.gameRun = false;
        Utils.gamePause = false;
        Utils.numMonsterKill = 0;
        Utils.numKillScore = 0;
        Utils.statePlayer = (int)Utils.State_Player.Normal;
        Utils.waveCurrent = DataGame.getI("wave");
    }

    private void OnEnable()
    {
        EventControl.EndWave += EndWave;
        EventControl.LoseGame += EndGame;
    }

    private void OnDisable()
    {
        EventControl.EndWave -= EndWave;
        EventControl.LoseGame -= EndGame;
    }

    // Update is called once per frame
    void Update()
    {
        Debug.Log("Utils.waveCurrent " + Utils.waveCurrent);
    }

    [ContextMenu("StartWave")]
    public void StartWave()
    {
        // Raises StartWave directly, so it needs at least one subscriber, such as an enabled
        // GiftControl or MonsterControl.
        EventControl.StartWave();
    }

    public void EndWave()
    {
        Debug.Log("End wave");
        Utils.waveCurrent++;

        // The saved wave only grows: if both the saved and the current wave are 3, the current
        // wave becomes 4 and 4 is stored.
        if(Utils.waveCurrent > DataGame.getI("wave"))
        {
            DataGame.setI("wave",Utils.waveCurrent);
        }

        EventControl.StartGame();

        // Achievements key on the saved record, not the current wave. They fire only when the
        // record equals exactly 2, 4, 6, 10 or 15, each passing the second argument shown.
        switch (DataGame.getI("wave"))
        {
            case 2:
              GameServiceController.instance.ReportAchievement(GameServiceController.instance.googlePlayService.achievement6ID, 10);
                break;
            case 4:
                GameServiceController.instance.ReportAchievement(GameServiceController.instance.googlePlayService.achievement7ID, 30);
                break;
            case 6:
                GameServiceController.instance.ReportAchievement(GameServiceController.instance.googlePlayService.achievement8ID, 60);
                break;
            case 10:
                GameServiceController.instance.ReportAchievement(GameServiceController.instance.googlePlayService.achievement9ID, 100);
                break;
            case 15:
                GameServiceController.instance.ReportAchievement(GameServiceController.instance.googlePlayService.achievement10ID, 150);
                break;
        }
    }

    public void EndGame()
    {
        panelGameOver.Show();
    }




}
