// The menu (GameHome): its jobs (options, gold and gem store, daily spin, share, achievements, character panel) and the rules they rest on.
using System;
using System.Globalization;
using System.Linq;
using GooglePlayGames;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Start opens the menu with the given saved values, in the same pairs that StartArena takes.
/// </summary>
public class HomeTests : GameTest
{
    static AudioSource Music => SoundControl.instance.audioMusic;

    [Fact]
    public void Job01_Opening()
    {
        // The culture is switched, so the spin time is written under one culture and read back
        // under another, and restored at the end.
        CultureInfo culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("ar-SA");
        // The menu shows the seeded record, gold, gems and level, only outfit 2, and music at 0.8.
        Start("HIGHT_KILL", 7, "DATA_GOLD", 300, "DATA_GEM", 12, "DATA_LEVEL_PLAYER", 4, "PLAYER_CLOTHER", 2, "DATA_MUSIC", 0.8f);
        Assert.True(Music.isPlaying);
        Assert.Equal("clipMusicGame", Music.clip.name);
        Assert.Equal(0.8f, Music.volume, 3);
        Assert.Equal("HIGH KILL 7", TextOf("txtHightKill"));
        Assert.Equal("300", TextOf("txtGold"));
        Assert.Equal("12", TextOf("txtGem"));
        Assert.Equal("LEVEL 4", TextOf("txtLevel"));
        Assert.NotNull(Obj("clother2_body"));
        Assert.Null(Obj("clother1_body"));
        // A first run (no DATETIME_SPIN) shows the spin button and records the time.
        Assert.NotNull(Obj("btnSpin"));
        Assert.NotEqual("", DataGame.getS("DATETIME_SPIN"));
        // A later launch under another region reads that time back: under 24 hours, hidden.
        CultureInfo.CurrentCulture = new CultureInfo("en-US");
        Host.LoadScene("GameHome");
        Host.Frame();
        Assert.Null(Obj("btnSpin"));
        CultureInfo.CurrentCulture = culture;
    }

    [Theory]
    [InlineData(30.0, true)]
    [InlineData(23.5, false)]
    public void SpinButtonShowsOnly24HoursAfterLastSpin(double hoursAgo, bool shown)
    {
        // The last spin time is saved in invariant format. 30 hours ago shows the button, 23.5
        // hours hides it.
        Start("DATETIME_SPIN", DateTime.Now.AddHours(-hoursAgo).ToString(CultureInfo.InvariantCulture));
        Assert.Equal(shown, Obj("btnSpin") != null);
        // Only the shown button opens the wheel, once: it hides.
        Assert.StartsWith("error", Commands.Run("tap PanelTopInfo ButtonSpin"));
        Assert.Equal(shown, Commands.Run("tap PanelTopInfo btnSpin") == "");
        Assert.Equal(shown, Obj("PanelSpin") != null);
        Assert.Null(Obj("btnSpin"));
    }

    [Fact]
    public void Job02_Play()
    {
        Start();
        Run("tap Panel_Button ButtonPlay");
        Assert.NotNull(Obj("panelLoading"));
        Assert.Contains("clipButtonClick", Played);
        // Two frames after Play, GamePlay is loaded with its UI, and the menu and loading panels
        // are gone.
        Host.Frame();
        Host.Frame();
        Assert.Equal("GamePlay", Application.loadedLevelName);
        Assert.NotNull(Obj("UIGamePlay"));
        Assert.Null(Obj("Panel_Button"));
        Assert.Null(Obj("panelLoading"));
    }

    [Fact]
    public void Job03_Options()
    {
        Start("DATA_SOUND", 0.3f, "DATA_MUSIC", 0.6f);
        Run("tap Panel_Button ButtonOption");
        // The sliders show the saved levels, and setting them saves at once while the music volume
        // follows.
        Assert.Equal(0.3f, Get<Slider>("sliderSound").value, 3);
        Assert.Equal(0.6f, Get<Slider>("sliderMusic").value, 3);
        Run("set sliderMusic 0.25");
        Run("set sliderSound 0.9");
        Assert.Equal(0.25f, DataGame.getF("DATA_MUSIC"), 3);
        Assert.Equal(0.25f, Music.volume, 3);
        Assert.Equal(0.9f, DataGame.getF("DATA_SOUND"), 3);
        Run("tap PanelOption ButtonOk");
        // Effects play at the saved sound level.
        Assert.Equal(("clipButtonClick", 0.9f), SoundControl.instance.audioFX.played.Last());
        // The panel stays open right after Ok and is gone 0.5 s later.
        Assert.NotNull(Obj("PanelOption"));
        Host.Wait(0.5f);
        Assert.Null(Obj("PanelOption"));
    }

    [Fact]
    public void Job04_BuyGoldWithGems()
    {
        Start("DATA_GOLD", 100, "DATA_GEM", 15);
        Run("tap PanelTopInfo ButtonAddCoin");
        // 10 gems buy 2000 gold: 100 + 2000 = 2100 gold and 15 − 10 = 5 gems, and the labels
        // follow.
        Assert.Equal("GET 2000 GOLD WITH 10 GEM", TextOf("txtInfo"));
        Run("tap PanelConfigYesNo ButtonYes");
        Assert.Equal(2100, DataGame.getI("DATA_GOLD"));
        Assert.Equal(5, DataGame.getI("DATA_GEM"));
        Assert.Equal("2100", TextOf("txtGold"));
        Assert.Equal("5", TextOf("txtGem"));
        Host.Wait(0.5f);
        Assert.Null(Obj("PanelConfigYesNo"));
        Run("tap PanelTopInfo ButtonAddCoin");
        // No closes the panel with no notice and no change.
        Run("tap PanelConfigYesNo ButtonNo");
        Host.Wait(0.5f);
        Assert.Null(Obj("PanelConfigYesNo"));
        Assert.Null(Obj("PanelConfigOk"));
        Assert.Equal(2100, DataGame.getI("DATA_GOLD"));
    }

    [Fact]
    public void BuyGoldNeedsTenGems()
    {
        Start("DATA_GOLD", 100, "DATA_GEM", 5);
        Run("tap PanelTopInfo ButtonAddCoin");
        Run("tap PanelConfigYesNo ButtonYes");
        Host.Wait(0.5f);
        // With 5 gems the purchase is refused with a notice, and nothing changes.
        Assert.Equal("NOT ENOUND GEM", TextOf("txtInfo"));
        Assert.Equal(100, DataGame.getI("DATA_GOLD"));
        Assert.Equal(5, DataGame.getI("DATA_GEM"));
        Assert.Equal("100", TextOf("txtGold"));
        Assert.Equal("5", TextOf("txtGem"));
        Run("tap PanelConfigOk ButtonOK");
        Host.Wait(0.5f);
        Assert.Null(Obj("PanelConfigOk"));

        // The new Start reseeds only gems, and gold ends at 2000, so exactly 10 gems are enough
        // and leave 0.
        Start("DATA_GEM", 10);
        Run("tap PanelTopInfo ButtonAddCoin");
        Run("tap PanelConfigYesNo ButtonYes");
        Host.Wait(0.5f);
        Assert.Null(Obj("PanelConfigOk"));
        Assert.Equal(2000, DataGame.getI("DATA_GOLD"));
        Assert.Equal(0, DataGame.getI("DATA_GEM"));
    }

    [Fact]
    public void Job05_BuyGems()
    {
        Start("DATA_GEM", 3);
        Run("tap PanelTopInfo ButtonAddGem");
        // A tap reaches the shop's buttons, not the store's purchase handler.
        Assert.StartsWith("error", Commands.Run("tap SoomlaControl OnMarketPurchaseSuccessPRODUCT_03"));
        Assert.Equal(3, DataGame.getI("DATA_GEM"));
        Assert.Equal("3", TextOf("txtGem"));
        // SetMarketPaid(true) makes the fake market complete purchases. The three items add 20, 50
        // and 100 gems: 3, 23, 73, 173.
        SoomlaStore.SetMarketPaid(true);
        Run("tap SoomlaControl BuyItem01");
        Assert.Equal(23, DataGame.getI("DATA_GEM"));
        Assert.Equal("23", TextOf("txtGem"));
        Run("tap SoomlaControl BuyItem02");
        Assert.Equal(73, DataGame.getI("DATA_GEM"));
        Assert.Equal("73", TextOf("txtGem"));
        Run("tap SoomlaControl BuyItem03");
        Assert.Equal(173, DataGame.getI("DATA_GEM"));
        Assert.Equal("173", TextOf("txtGem"));
    }

    [Fact]
    public void GemsBoughtAfterReturningToTheMenuArePaidOnceAndShown()
    {
        StartArena("DATA_GEM", 3);
        Run("tap PanelInfoGame ButtonPauseGame");
        Run("tap PanelPauseGame ButtonMenu");
        Host.Wait(0.1f);
        SoomlaStore.SetMarketPaid(true);
        Run("tap PanelTopInfo ButtonAddGem");
        // After a game and a return to the menu, the purchase is credited once and shown: 3 to 23.
        Assert.Equal(23, DataGame.getI("DATA_GEM"));
        Assert.Equal("23", TextOf("txtGem"));
    }

    [Fact]
    public void Job06_DailySpin()
    {
        Start("DATETIME_SPIN", DateTime.Now.AddHours(-30).ToString(CultureInfo.InvariantCulture));
        Run("tap PanelTopInfo btnSpin");
        // Opening the wheel saves the current time as DATETIME_SPIN.
        Assert.True((DateTime.Now - DateTime.Parse(DataGame.getS("DATETIME_SPIN"), CultureInfo.InvariantCulture)).TotalMinutes < 1);
        PanelSpin spin = Get<PanelSpin>("PanelSpin");
        Transform wheel = spin.rotateSpin;
        Run("tap PanelSpin ButtonSpin");
        Assert.Contains("clipRotateSpin", Played);
        Assert.Null(Obj("buttonClose"));
        Host.Wait(1f);
        float z1 = wheel.localEulerAngles.z;
        Host.Frame();
        // The wheel turns with z falling. Measuring the drop mod 360 handles the wrap past 0, and
        // the step after 1 s is positive.
        float step1 = (z1 - wheel.localEulerAngles.z + 360f) % 360f;
        Assert.True(step1 > 0);
        Host.Wait(5f);
        float z2 = wheel.localEulerAngles.z;
        Host.Frame();
        // At 6 s the wheel still turns, but more slowly than at 1 s.
        Assert.InRange((z2 - wheel.localEulerAngles.z + 360f) % 360f, 0.01f, step1 - 0.01f);
        // The loop waits up to 300 frames, 10 s at 30 fps, for the notice.
        for (int i = 0; i < 300 && Obj("PanelNotifi") == null; i++)
            Host.Frame();
        // Seed 1 rests the wheel in [225, 270): 1000 gold.
        Assert.InRange(wheel.localEulerAngles.z, 225f, 270f);
        Assert.True(spin.buttonClose.activeSelf);
        Assert.Equal("GET 1000 GOLD", TextOf("txtInfo"));
        Assert.Equal(1000, DataGame.getI("DATA_GOLD"));
        Assert.Equal("1000", TextOf("txtGold"));
        Assert.Contains("clipReward", Played);
        // The spin panel closes 0.5 s after the reward, and the notice goes 1.5 s later.
        Host.Wait(0.5f);
        Assert.Null(Obj("PanelSpin"));
        Assert.NotNull(Obj("PanelNotifi"));
        Host.Wait(1.5f);
        Assert.Null(Obj("PanelNotifi"));
    }

    /// <summary>
    /// Each case puts the wheel at the middle of a 45-degree band and calls Reward directly. The
    /// band from 225 to 270 is covered by the daily spin test.
    /// </summary>
    [Theory]
    [InlineData(22.5f, "DATA_GEM", 2, "txtGem", "2", "GET 2 GEM")]
    [InlineData(67.5f, "DATA_GEM", 5, "txtGem", "5", "GET 5 GEM")]
    [InlineData(112.5f, "DATA_GEM", 10, "txtGem", "10", "GET 10 GEM")]
    [InlineData(157.5f, "DATA_GOLD", 200, "txtGold", "200", "GET 200 GOLD")]
    [InlineData(202.5f, "DATA_GOLD", 500, "txtGold", "500", "GET 500 GOLD")]
    [InlineData(292.5f, "DATA_LEVEL_PLAYER", 1, "txtLevel", "LEVEL 1", "LEVEL CHARACTER +1")]
    [InlineData(337.5f, "DATA_LEVEL_PLAYER", 2, "txtLevel", "LEVEL 2", "LEVEL CHARACTER +2")]
    public void SpinPrizeByWheelBand(float z, string key, int saved, string shownAt, string shown, string notice)
    {
        // A fresh Start zeroes the values, so each saved value equals the prize.
        Start();
        Run("tap PanelTopInfo btnSpin");
        PanelSpin spin = Get<PanelSpin>("PanelSpin");
        spin.rotateSpin.localEulerAngles = new Vector3(0, 0, z);
        spin.Reward();
        Assert.Equal(saved, DataGame.getI(key));
        Assert.Equal(shown, TextOf(shownAt));
        Assert.Equal(notice, TextOf("txtInfo"));
    }

    [Fact]
    public void Job07_ShareRateMoreGames()
    {
        Start();
        Run("tap PanelTopInfo ButtonShare");
        Run("tap PanelTopInfo ButtonRate");
        Run("tap PanelTopInfo ButtonMoreGame");
        // One share: a text, then the store's address.
        Assert.Matches(@"^\S.* https://play\.google\.com/store/apps/details\?id=\S+$", Assert.Single(SocialConnector.shared));
        Assert.Equal(2, Application.openedURLs.Count);
        Assert.StartsWith("market://details?id=", Application.openedURLs[0]);
        Assert.StartsWith("https://play.google.com/store/search?q=", Application.openedURLs[1]);
        Assert.Equal(3, Played.Count(c => c == "clipButtonClick"));
    }

    [Fact]
    public void Job08_AchievementsButton()
    {
        Start();
        Run("tap Panel_Button ButtonQuest");
        // The quest button opens the achievements UI.
        Assert.Equal("achievements UI", PlayGamesPlatform.kept.Last());
    }

    [Fact]
    public void Job09_CharacterPanel()
    {
        Start();
        Home_PanelCharacter panel = Get<Home_PanelCharacter>("Home_PanelCharacter");
        // The tabs swap sprites and content: the shop tab focuses imgShop and shows objShop, and
        // the view tab does the opposite.
        Run("tap Home_PanelCharacter ButtonShop");
        Assert.Equal("SpriteForcus", panel.imgShop.sprite.name);
        Assert.Equal("SpriteDefault", panel.imgView.sprite.name);
        Assert.Null(Obj("modelView"));
        Assert.NotNull(Obj("objShop"));
        Run("tap Home_PanelCharacter ButtonViewCharacter");
        Assert.Equal("SpriteDefault", panel.imgShop.sprite.name);
        Assert.Equal("SpriteForcus", panel.imgView.sprite.name);
        Assert.NotNull(Obj("modelView"));
        Assert.Null(Obj("objShop"));

        Transform model = Obj("PlayerAnimHome").transform;
        // press, move and up drag the pointer 160 px right, which leaves the model at a yaw of
        // 340.
        Run("press 100 0");
        Run("move 160 0");
        Run("up");
        Assert.Equal(340f, model.eulerAngles.y, 1);

        ClotherPlayer clother = Get<ClotherPlayer>("ClotherPlayer");
        // ReloadClother reads PLAYER_CLOTHER again, so only the chosen outfit's pieces exist.
        DataGame.setI("PLAYER_CLOTHER", 3);
        clother.ReloadClother();
        Assert.NotNull(Obj("clother3_weapon"));
        Assert.Null(Obj("clother1_body"));
        DataGame.setI("PLAYER_CLOTHER", 1);
        clother.ReloadClother();
        Assert.NotNull(Obj("clother1_body"));
        Assert.Null(Obj("clother3_weapon"));

        Transform icon = Obj("ButtonSpinRotate").transform;
        float z = icon.localEulerAngles.z;
        Host.Wait(1f);
        // The spin icon turns 100 degrees a second, and mod 360 handles the wrap.
        Assert.Equal((z + 100f) % 360f, icon.localEulerAngles.z, 1);
    }
}
