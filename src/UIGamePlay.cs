using UnityEngine;
using System.Collections;

public class UIGamePlay : MonoBehaviour {

    public static UIGamePlay instance;

    //Reference
    public PanelWaveNum panelWaveNum;
    public PanelInfoGame panelInfoGame;
    // Use this for initialization
    void Awake () {
        instance = this;
	}

    void Start()
    {
        //Đợi load xong rồi vào game.
        StartCoroutine(watingStartGame());
        UICanvasLoading.instance.EndLoading();

        SoundControl.instance.playMusicGame();
        Screen.sleepTimeout = SleepTimeout.NeverSleep; //Khoa man hinh khong tat.

        AdmobControl.instance.RequestInterstitial();
    }

    IEnumerator watingStartGame()
    {
        yield return new WaitForSeconds(1.0f);
        //End Load Game
        EventControl.StartGame();
    }

    //Load Game
    void OnEnable()
    {
        // OnEnable runs before Start, so this handler is attached before the coroutine invokes
        // StartGame one second later.
        EventControl.StartGame += StartGame;
    }

    // Unload Game
    void OnDisable()
    {
        // EventControl.StartGame is static and outlives this scene. Removing the handler keeps it
        // from calling into a destroyed panel.
        EventControl.StartGame -= StartGame;
    }

    //Start Game
    public void StartGame()
    {
        panelWaveNum.gameObject.SetActive(true);
    }

    public void SetCombo()
    {
        panelInfoGame.SetCombo();
    }
}
