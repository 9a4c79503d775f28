/*
 * Drives a two-tab character panel that either shows the character model or the shop. Whichever
 * tab is chosen gets the focus sprite, and the other tab gets the default sprite. The panel also
 * shows the player level saved in DataGame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Home_PanelCharacter : MonoBehaviour
{
    public Sprite SpriteForcus;
    public Sprite SpriteDefault;
    public Image imgView;
    public Image imgShop;
    public GameObject modelView;
    public GameObject objShop;
    public Text txtLevel;
    // Use this for initialization
    void Start()
    {
        imgView.sprite = SpriteForcus;
        UpdateLevel();
    }

    public void ButtonViewCharacter()
    {
        imgShop.sprite = SpriteDefault;
        imgView.sprite = SpriteForcus;
        modelView.SetActive(true);
        objShop.SetActive(false);
        SoundControl.instance.playFXButtonClick();
    }

    public void ButtonShop()
    {
        imgShop.sprite = SpriteForcus;
        imgView.sprite = SpriteDefault;
        modelView.SetActive(false);
        objShop.SetActive(true);
        SoundControl.instance.playFXButtonClick();
    }

    public void UpdateLevel()
    {
        // Reads the stored integer under the player-level key on each call, so it must be called
        // again after the level changes.
        txtLevel.text = "LEVEL " + DataGame.getI("DATA_LEVEL_PLAYER").ToString();
    }
}
