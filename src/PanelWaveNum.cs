/*
 * Countdown before a wave: each EventEndNumAdd call replays the number animation and counts down
 * from 3. On reaching 0 it hides the panel, fires StartWave, resets to 3 for the next wave and
 * sets the game running. Otherwise it shows the new number with a tick sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelWaveNum : MonoBehaviour
{

    public Text txtNum;
    public Animator myAnimator;
    private int num = 3;
    // Use this for initialization
    void Start()
    {

    }

    public void EventEndNumAdd()
    {
        Debug.Log("EventEndNumAdd " + num);
        myAnimator.Play("TextNumWave", 0, 0);
        num--;
        if (num <= 0)
        {
            gameObject.SetActive(false);
            EventControl.StartWave();
            num = 3;
            txtNum.text = num + "";
            Utils.gameRun = true;
            SoundControl.instance.playFXStartWave();
        }
        else
        {
            txtNum.text = num + "";
            SoundControl.instance.playFXTimeTichTac();
        }
    }
}
