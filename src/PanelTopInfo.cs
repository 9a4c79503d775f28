/*
 * Top bar of the home screen: shows gold and gem totals from DataGame, trades gems for gold
 * through a yes/no dialog, starts gem purchases, opens the share, rate and more-games actions, and
 * gates the daily spin button. The spin gate stores the time of the last spin as invariant-culture
 * text under DATETIME_SPIN, and ShowButtonSpin compares it with now to show the button again after
 * 24 hours.
 */
using UnityEngine;
using UnityEngine.UI;
using Plugin;

public class PanelTopInfo : MonoBehaviour {

    //Reference
    public Text txtGold;
    public Text txtGem;

    public PanelConfigYesNo panelConfigYesNo;
    public PanelConfigOk panelConfigOk;
    public PanelSpin panelSpin;
    public GameObject btnSpin;
	// Use this for initialization
	void Start () {
        UpdateGold();
        UpdateGem();

        if(DataGame.getI("SPIN_REWARD") == 0) //Spin chua mo khoa.
        {
            btnSpin.SetActive(false); //An.
            Utils.isSpin = false; 
        }
        else
        {
            btnSpin.SetActive(true); //Hien
            Utils.isSpin = true;
        }

        // Runs after the SPIN_REWARD branch and sets btnSpin's visibility again from the stored
        // time, so the time check decides what shows, while Utils.isSpin keeps the value set
        // above.
        ShowButtonSpin();
	}

    public void ButtonAddCoin()
    {
        panelConfigYesNo.ShowPanelYesNo(ActionAddGold, "GET 2000 GOLD WITH 10 GEM", Color.yellow);

        SoundControl.instance.playFXButtonClick();
    }

    public void ButtonAddGem()
    {
        SoundControl.instance.playFXButtonClick();
        SoomlaControl.instance.BuyItem01();
    }

    public void ButtonSpin()
    {
        // Saves the press time with the same invariant culture ShowButtonSpin parses with,
        // restarting the 24-hour wait.
        DataGame.setS("DATETIME_SPIN", System.DateTime.Now.ToString(System.Globalization.CultureInfo.InvariantCulture));
        btnSpin.SetActive(false);

        panelSpin.Show();
        SoundControl.instance.playFXButtonClick();
    }

    public void ButtonShare()
    {
        SoundControl.instance.playFXButtonClick();
        SocialConnector.Share("Battle Game MMORPG Queen Of Warriors. Fight with Queen King.", "https://play.google.com/store/apps/details?id=evtetor.warriors.queen.heroes");
    }

    public void ButtonRate()
    {
        SoundControl.instance.playFXButtonClick();
        Application.OpenURL("market://details?id=evtetor.warriors.queen.heroes");
    }

    public void ButtonMoreGame()
    {
        SoundControl.instance.playFXButtonClick();
        Application.OpenURL("https://play.google.com/store/search?q=evtetor");
    }

    private void ActionAddGold()
    {
        // Costs 10 gems for 2000 gold; e.g. 12 gems become 2 while gold rises by 2000, but 9 gems
        // only show the warning and change nothing.
        int gold = 2000;
        int gem = 10;

        if(DataGame.getI("DATA_GEM") < gem)
        {
            panelConfigOk.ShowPanelOk(null, "NOT ENOUND GEM", Color.red);
        }
        else
        {
            DataGame.setI("DATA_GOLD", DataGame.getI("DATA_GOLD") + gold);
            DataGame.setI("DATA_GEM", DataGame.getI("DATA_GEM") - gem);

            UpdateGold();
            UpdateGem();
        }
    }

    public void UpdateGold()
    {
        txtGold.text = DataGame.getI("DATA_GOLD").ToString();
    }

    public void UpdateGem()
    {
        txtGem.text = DataGame.getI("DATA_GEM").ToString();
    }
    
    private void ShowButtonSpin()
    {
        if(DataGame.getS("DATETIME_SPIN") == string.Empty)
        {
            DataGame.setS("DATETIME_SPIN", System.DateTime.Now.ToString(System.Globalization.CultureInfo.InvariantCulture));
            btnSpin.SetActive(true);
        }
        else
        {
            System.DateTime oldDate = System.DateTime.Parse(DataGame.getS("DATETIME_SPIN"), System.Globalization.CultureInfo.InvariantCulture);
            System.TimeSpan difference = System.DateTime.Now - oldDate;
            // E.g. a spin stored 23.5 hours ago gives TotalHours 23.5 and keeps the button hidden;
            // at 24 or more it shows.
            if(difference.TotalHours >= 24)
            {
                btnSpin.SetActive(true);
            }
            else
            {
                btnSpin.SetActive(false);
            }
        }
    }
}
