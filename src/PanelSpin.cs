/*
 * Runs the reward wheel: Show opens the panel through the animator, ButtonSpin starts a coroutine
 * that spins rotateSpin at a randomly slowing speed, and when the wheel stops the panel closes and
 * Reward pays out by the wheel's final angle. Rewards are written straight into DataGame and
 * echoed to the top bar, the character panel and the notification panel. The animator's "state"
 * bool drives opening and closing, and EventEndAnim finally deactivates the whole object, which
 * also stops any coroutine still running on it.
 */
using UnityEngine;
using System.Collections;

public class PanelSpin : MonoBehaviour {

    //Constant
    public Transform rotateSpin;
    public GameObject buttonClose;

    //Reference
    public PanelTopInfo panelTopInfo;
    public Home_PanelCharacter panelCharacter;

    public Animator myAnimator;
    public PanelNotifi panelNotifi;

    // Use this for initialization
    void Start () {

    }

    public void Show()
    {
        this.gameObject.SetActive(true);
        myAnimator.SetBool("state", true);
    }

    public void ButtonSpin()
    {
        Utils.isSpin = false;

        StartCoroutine(watingRotate());
        SoundControl.instance.playFXRotateSpin();
    }

    public void ButtonClose()
    {
        myAnimator.SetBool("state", false);

        SoundControl.instance.playFXButtonClick();
    }

    public void EventEndAnim()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Get Reward.
    /// </summary>
    public void Reward()
    {
        // The wheel's z angle, 0 to 360, is cut into eight 45-degree sectors checked in order;
        // e.g. an angle of 100 is not below 90 but is below 135, so it pays 10 gems.
        int divide = 45;
        float result = rotateSpin.localEulerAngles.z;

        if (result < divide)
        {
            DataGame.setI("DATA_GEM", DataGame.getI("DATA_GEM") + 2);
            panelTopInfo.UpdateGem();
            panelNotifi.ShowPanelNotifi("GET 2 GEM", Color.magenta);
        }
        else if (result < divide*2)
        {
            DataGame.setI("DATA_GEM", DataGame.getI("DATA_GEM") + 5);
            panelTopInfo.UpdateGem();
            panelNotifi.ShowPanelNotifi("GET 5 GEM", Color.magenta);
        }
        else if (result < divide*3)
        {
            DataGame.setI("DATA_GEM", DataGame.getI("DATA_GEM") + 10);
            panelTopInfo.UpdateGem();
            panelNotifi.ShowPanelNotifi("GET 10 GEM", Color.magenta);
        }
        else if (result < divide*4)
        {
            DataGame.setI("DATA_GOLD", DataGame.getI("DATA_GOLD") + 200);
            panelTopInfo.UpdateGold();
            panelNotifi.ShowPanelNotifi("GET 200 GOLD", Color.yellow);
        }
        else if (result < divide*5)
        {
            DataGame.setI("DATA_GOLD", DataGame.getI("DATA_GOLD") + 500);
            panelTopInfo.UpdateGold();
            panelNotifi.ShowPanelNotifi("GET 500 GOLD", Color.yellow);
        }
        else if (result < divide*6)
        {
            DataGame.setI("DATA_GOLD", DataGame.getI("DATA_GOLD") + 1000);
            panelTopInfo.UpdateGold();
            panelNotifi.ShowPanelNotifi("GET 1000 GOLD", Color.yellow);
        }
        else if (result < divide*7)
        {
            DataGame.setI("DATA_LEVEL_PLAYER", DataGame.getI("DATA_LEVEL_PLAYER") + 1);
            panelCharacter.UpdateLevel();
            panelNotifi.ShowPanelNotifi("LEVEL CHARACTER +1", Color.cyan);
        }
        else if (result < divide*8)
        {
            DataGame.setI("DATA_LEVEL_PLAYER", DataGame.getI("DATA_LEVEL_PLAYER") + 2);
            panelCharacter.UpdateLevel();
            panelNotifi.ShowPanelNotifi("LEVEL CHARACTER +2", Color.cyan);
        }

        SoundControl.instance.playFXReward();
    }

    //IEnumerator
    IEnumerator watingRotate()
    {
        yield return new WaitForEndOfFrame();

        // Random.Range with ints gives a start speed of 500 to 999 degrees per second, and each
        // frame takes off 50 to 99 times deltaTime, so a spin lasts roughly 5 to 20 seconds.
        float speed = Random.Range(500, 1000);
        bool isRotate = true;

        while (isRotate)
        {
            speed -= Time.deltaTime*Random.Range(50,100);
            // Vector3.back turns the wheel clockwise about z.
            rotateSpin.Rotate(Vector3.back * Time.deltaTime * speed);

            if(speed <= 1.0f)
            {
                isRotate = false;
            }

            yield return new WaitForEndOfFrame();
        }

        Debug.Log(rotateSpin.localEulerAngles);

        // Turns the close button on once the wheel has stopped, then starts the close animation;
        // Reward reads the angle last, after rotation has ended.
        buttonClose.SetActive(true);

        ButtonClose();

        Reward();
    }
}
