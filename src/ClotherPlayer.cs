/*
 * Shows one of three outfit object sets, chosen by the saved PLAYER_CLOTHER value. The value is
 * read in Start and again whenever ReloadClother is called. Each SetClother method first hides
 * every object in all three arrays and then activates only its own array, so one set is visible
 * afterwards.
 */
using UnityEngine;

public class ClotherPlayer : MonoBehaviour
{

    public GameObject[] clother1;
    public GameObject[] clother2;
    public GameObject[] clother3;

    // Start is called before the first frame update
    void Start()
    {
        ReloadClother();
    }

    /// <summary>
    /// Values other than 1, 2 or 3 match no branch, so nothing is hidden or shown and the objects
    /// keep their current active state.
    /// </summary>
    public void ReloadClother()
    {
        if (DataGame.getI("PLAYER_CLOTHER") == 1)
        {
            SetClother1();
        }
        else if (DataGame.getI("PLAYER_CLOTHER") == 2)
        {
            SetClother2();
        }

        if (DataGame.getI("PLAYER_CLOTHER") == 3)
        {
            SetClother3();
        }
    }

    [ContextMenu("setclother1")]
    void SetClother1()
    {
        HideAllClother();
        for (int i = 0; i < clother1.Length; i++)
        {
            clother1[i].SetActive(true);
        }
    }


    [ContextMenu("setclother2")]
    void SetClother2()
    {
        HideAllClother();
        for (int i = 0; i < clother2.Length; i++)
        {
            clother2[i].SetActive(true);
        }
    }

    [ContextMenu("setclother3")]
    void SetClother3()
    {
        HideAllClother();
        for (int i = 0; i < clother3.Length; i++)
        {
            clother3[i].SetActive(true);
        }
    }

    public void HideAllClother()
    {
        for (int i = 0; i < clother1.Length; i++)
        {
            clother1[i].SetActive(false);
        }

        for (int i = 0; i < clother2.Length; i++)
        {
            clother2[i].SetActive(false);
        }

        for (int i = 0; i < clother3.Length; i++)
        {
            clother3[i].SetActive(false);
        }

    }
}
