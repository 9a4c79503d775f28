using UnityEngine;

public class UIGameHome : MonoBehaviour {

    public static UIGameHome instance;

    // Use this for initialization
    void Awake () {
        // The last Awake wins, so read instance from Start onward.
        instance = this;
    }

    void Start()
    {
        SoundControl.instance.playMusicGame();
        Screen.sleepTimeout = SleepTimeout.NeverSleep; //Khoa man hinh khong tat.
    }
}
