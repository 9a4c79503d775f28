/*
 * Spawns each wave's monsters and tracks kills. On StartWave it sets the wave size, resets the
 * kill count and schedules CreateMonster every timeDelay seconds. Each call instantiates one
 * monster at a random spawn point until the quota is spent. SetKillNum, called per kill, updates
 * the panel, raises EndWave when the quota is reached and keeps a saved kill record that drives
 * achievements. The static instance, set in Awake, gives monsters access to the patrol points.
 */
using UnityEngine;
using Plugin;

public class MonsterControl : MonoBehaviour
{

    public static MonsterControl instance;

    public GameObject[] lstMonsterModel;

    public Transform[] lstPosInitMonster;

    public GameObject monsterObject;

    public Transform parentMonster;

    int maxMonster ;
    int numMonsterInitCurrent;

    public PanelInfoGame panelInfoGame;

    public Transform[] lstPathMoveMonster;

    float timeDelay = 1f;

    private void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    private void OnEnable()
    {
        EventControl.StartWave += invokeCreateMonster;
    }

    private void OnDisable()
    {
        EventControl.StartWave -= invokeCreateMonster;
    }

    void invokeCreateMonster()
    {
        // Wave size grows by two per wave, so wave 3 gives 16 monsters.
        maxMonster = 10 + (Utils.waveCurrent * 2);
        Utils.numMonsterKill = 0;
        panelInfoGame.SetKillNum(Utils.numMonsterKill, maxMonster);
        panelInfoGame.SetWave(DataGame.getI("wave") + 1);

        // The first spawn comes after 1 second, then one every timeDelay seconds (1 second).
        InvokeRepeating("CreateMonster", 1, timeDelay);
    }

    public void CreateMonster()
    {
        // The counter runs one past the quota: with 16 monsters, calls 1 to 16 spawn, and call 17
        // resets the counter to 0 and stops the repetition.
        numMonsterInitCurrent++;
        if (numMonsterInitCurrent <= maxMonster)
        {
            Vector3 posInit = lstPosInitMonster[Random.Range(0, lstPosInitMonster.Length)].position;
            GameObject monster = Instantiate(monsterObject, posInit, Quaternion.identity) as GameObject;
            monster.transform.SetParent(parentMonster);
            MonsterObject m = monster.GetComponent<MonsterObject>();

            // Integer division makes this the wave modulo the model count, so 4 models and wave 6
            // pick index 2; the clamp keeps the index inside the array.
            int r = Utils.waveCurrent - (lstMonsterModel.Length * (Utils.waveCurrent / lstMonsterModel.Length));

            r = Mathf.Clamp(r, 0, lstMonsterModel.Length - 1);
            m.CreatedModel(lstMonsterModel[r]);
        }
        else if (numMonsterInitCurrent > maxMonster)
        {
            numMonsterInitCurrent = 0;
            CancelInvoke("CreateMonster");
        }
    }

    public void SetKillNum(int numCurrent)
    {
        panelInfoGame.SetKillNum(numCurrent, maxMonster);
        // Only an exact match ends the wave.
        if (numCurrent == maxMonster)
        {
            EventControl.EndWave();
        }

        Utils.numKillScore++;

        if (Utils.numKillScore >= DataGame.getI("HIGHT_KILL"))
        {
            // Stores numKillScore as the record whenever it has reached the stored value.
            DataGame.setI("HIGHT_KILL",Utils.numKillScore);
            // Achievements fire only when the record equals exactly 10, 30, 40, 80 or 100.
            switch (DataGame.getI("HIGHT_KILL"))
            {
                case 10:
                    GameServiceController.instance.ReportAchievement(GameServiceController.instance.googlePlayService.achievement1ID, 10);
                    break;
                case 30:
                    GameServiceController.instance.ReportAchievement(GameServiceController.instance.googlePlayService.achievement2ID, 30);
                    break;
                case 40:
                    GameServiceController.instance.ReportAchievement(GameServiceController.instance.googlePlayService.achievement3ID,60);
                    break;
                case 80:
                    GameServiceController.instance.ReportAchievement(GameServiceController.instance.googlePlayService.achievement4ID, 100);
                    break;
                case 100:
                    GameServiceController.instance.ReportAchievement(GameServiceController.instance.googlePlayService.achievement5ID, 150);
                    break;
            }
        }
    }

}
