// The arena (GamePlay): kill record, level and critical charge, towers, chests, defeat, pause, guide arrow and HP bars, and their rules.
using System.Collections.Generic;
using GoogleMobileAds.Api;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Every test starts the arena with StartArena, optionally seeding saved keys as name/value pairs.
/// It then drives frames through Host and checks UI text, saved DataGame values, played clips, and
/// the fakes PlayGamesPlatform.kept and InterstitialAd.shown.
/// </summary>
public class ArenaMoreTests : GameTest
{

    // Runs the game for the given time or until the kill score reaches n, striking each monster down as it comes.
    static void Kill(int n, float seconds = 600f)
    {
        // The loop ends when the score reaches n or the time budget runs out. The 1e-4 margin
        // keeps float drift in the summed FrameTime from adding one frame past seconds.
        for (float t = 0f; t < seconds - 1e-4f && Utils.numKillScore < n; t += Host.FrameTime)
        {
            Host.Frame();
            // The spawn parent is read again every frame, so monsters that appear mid-run are
            // struck too. The score check in the inner loop stops at exactly n, so a call never
            // kills past its target.
            Transform p = MonsterControl.instance.parentMonster;
            for (int i = 0; i < p.childCount && Utils.numKillScore < n; i++)
                p.GetChild(i).GetComponent<MonsterObject>().TakeDamage(999, 1);
        }
    }

    // True when t faces the target around the vertical axis (within 3 degrees).
    static bool Faces(Transform t, Vector3 target)
    {
        Vector3 d = target - t.position;
        // Zeroing y makes the check compare yaw only, so a target above or below t still counts as
        // faced.
        d.y = 0f;
        return Quaternion.Angle(t.rotation, Quaternion.LookRotation(d)) < 3f;
    }

    [Fact]
    public void Job17_KillRecord()
    {
        StartArena();
        Kill(10);
        // Ten kills on a fresh save lift the record to 10 and send the first kill achievement with
        // that count.
        Assert.Equal(10, DataGame.getI("HIGHT_KILL"));
        Assert.Contains("achievement achievement_01 10", PlayGamesPlatform.kept);
        // Kill is cumulative, so asking for 13 adds three kills. Wave 1 holds 10 monsters, so the
        // three extra kills count toward wave 2, whose target is 12.
        Kill(13);
        Assert.Equal("Wave 2", TextOf("txtWave"));
        Assert.Equal("Kill 3/12", TextOf("txtKill"));
        Assert.Equal(13, DataGame.getI("HIGHT_KILL"));
    }

    // Mended slips: the record follows the game's kills once they pass it in a later wave; a reloaded game counts from 0.
    [Fact]
    public void KillRecord_PassedInSecondWave_ReloadCountsFromZero()
    {
        StartArena("HIGHT_KILL", 12);
        Kill(10);
        // A saved record of 12 stays as it is while the game's 10 kills are below it, and no
        // achievement goes out.
        Assert.Equal(12, DataGame.getI("HIGHT_KILL"));
        Assert.DoesNotContain("achievement achievement_01 10", PlayGamesPlatform.kept);
        Kill(13);
        // Thirteen kills pass the saved 12, so the record moves up to 13.
        Assert.Equal(13, DataGame.getI("HIGHT_KILL"));
        Run("tap PanelInfoGame ButtonPauseGame");
        Run("tap PanelPauseGame Button_Reload");
        // Reload from the pause panel restarts the arena, and the 5 s wait covers the countdown
        // before monsters come.
        Host.Wait(5f);
        Kill(1);
        // The live score starts again at 0 while the saved record keeps 13.
        Assert.Equal(1, Utils.numKillScore);
        Assert.Equal(13, DataGame.getI("HIGHT_KILL"));
    }

    /// <summary>
    /// The expected value is the first report starting with "achievement", or null when Find
    /// matches nothing, as at 31. The reported number is not always the kill count, as the 40 and
    /// 80 cases show.
    /// </summary>
    [Theory]
    [InlineData(30, "achievement achievement_02 30")]
    [InlineData(40, "achievement achievement_03 60")]
    [InlineData(80, "achievement achievement_04 100")]
    [InlineData(100, "achievement achievement_05 150")]
    [InlineData(31, null)]
    public void KillAchievements_AtRecordCounts(int kills, string report)
    {
        StartArena("HIGHT_KILL", kills - 1);
        // Both the record and the live score are seeded one below the target, so one strike sets
        // the record to exactly kills.
        Utils.numKillScore = kills - 1;
        Kill(kills);
        Assert.Equal(kills, DataGame.getI("HIGHT_KILL"));
        Assert.Equal(report, PlayGamesPlatform.kept.Find(k => k.StartsWith("achievement")));
    }

    [Fact]
    public void Job18_LevelAndCriticalCharge()
    {
        // Each kill gives 20 exp, so 4 kills fill the slider to 80. The fifth kill reaches the
        // level, saves level 5, plays the level-up clip and puts the slider back to 0.
        StartArena("DATA_LEVEL_PLAYER", 4);
        Assert.Equal("Level 4", TextOf("txtLevel"));
        Kill(4);
        Assert.Equal(80f, Get<Slider>("sliderExp").value);
        Kill(5);
        Assert.Equal("Level 5", TextOf("txtLevel"));
        Assert.Equal(5, DataGame.getI("DATA_LEVEL_PLAYER"));
        Assert.Equal(0f, Get<Slider>("sliderExp").value);
        Assert.Contains("clipLevelUp", Played);
        // An attack adds 5 critical charge. A second press 0.8 s later shows 10 at once.
        Slider crit = Get<Slider>("sliderCritDmg");
        Run("tap PanelButtonControl ButtonAttack");
        Host.Wait(0.8f);
        Assert.Equal(5f, crit.value);
        Run("tap PanelButtonControl ButtonAttack");
        Assert.Equal(10f, crit.value);
        // The charge then drains about 1 per second from the last press: 9 after 1.1 s, 8 a second
        // later.
        Host.Wait(1.1f);
        Assert.Equal(9f, crit.value);
        Host.Wait(1f);
        Assert.Equal(8f, crit.value);
        Host.Wait(8f);
        // After 10 s the charge stops at 0 rather than going below it, so the next attack shows 5
        // again.
        Assert.Equal(0f, crit.value);
        Run("tap PanelButtonControl ButtonAttack");
        Assert.Equal(5f, crit.value);
    }

    [Fact]
    public void Job19_Towers()
    {
        StartArena();
        TowerObject tower = Get<TowerObject>("TowerObject1");
        Transform bar = tower.towerHP.mSpriteHP.transform;
        // In tower 1's range, out of tower 2's.
        Player.instance.transform.position = new Vector3(14f, 0f, 14f);
        // Kill(99, t) is used here as a timed wait that clears monsters without reaching 99, so
        // only tower shots hurt the player.
        Kill(99, 2.5f);
        Assert.Equal(95f, Player.instance.dtoPlayer.hpCurrent);
        Kill(99, 4f);
        // One 5-HP tower hit lands in the first 2.5 s, none in the next 4 s, and the next one
        // between 6.5 s and 7.5 s.
        Assert.Equal(95f, Player.instance.dtoPlayer.hpCurrent);
        Kill(99, 1f);
        Assert.Equal(90f, Player.instance.dtoPlayer.hpCurrent);
        // Within sword reach of tower 1, one 20-damage swing takes it from 500 to 480, and the bar
        // scale becomes 480/500 = 0.96.
        Player.instance.transform.position = new Vector3(8.5f, 0f, 6.5f);
        Run("tap PanelButtonControl ButtonAttack");
        Host.Frame();
        Assert.Equal(480f, tower.HPCurrent);
        Assert.Equal(0.96f, bar.localScale.x, 3);
        Assert.Contains("clipImpactTower", Played);
        // 460 more damage leaves 20. After the 0.8 s wait lets the swing end, the next 20-damage
        // swing brings it to 0.
        tower.TakeDamage(460);
        Host.Wait(0.8f);
        Run("tap PanelButtonControl ButtonAttack");
        Host.Frame();
        Assert.False(tower.gameObject.activeSelf);
        Assert.Equal(0f, bar.localScale.x);
        // At 0 HP the tower hides, its bar goes to 0 and the destroy effect shows for about a
        // second.
        Assert.True(tower.effectControl.effectDestroy.activeSelf);
        Assert.Contains("clipTowerDestroy", Played);
        Host.Wait(1f);
        Assert.False(tower.effectControl.effectDestroy.activeSelf);
        // Ten kills end wave 1. After the wave 2 countdown the tower comes back at 550 with a full
        // bar.
        Kill(10);
        Host.Wait(3.5f);
        Assert.True(tower.gameObject.activeSelf);
        Assert.Equal(550f, tower.HPCurrent);
        Assert.Equal(1f, bar.localScale.x);
    }

    [Fact]
    public void TowerHP_GrowsEachWave_FullAtWaveStart()
    {
        StartArena();
        TowerObject t1 = Get<TowerObject>("TowerObject1"), t2 = Get<TowerObject>("TowerObject2");
        // Only tower 1 is damaged. 22 kills finish wave 1 (10) and wave 2 (12).
        t1.TakeDamage(100);
        Kill(22);
        Host.Wait(3.5f);
        // At the start of wave 3 both towers hold 650 of 650, whatever damage they took before,
        // and their bars are full.
        foreach (TowerObject t in new[] { t1, t2 })
            Assert.Equal((650f, 650f, 1f), (t.maxHP, t.HPCurrent, t.towerHP.mSpriteHP.transform.localScale.x));
    }

    [Fact]
    public void Job20_Chests()
    {
        StartArena();
        // The chests are placed by 1.2 s. Child 1 sits at (6, 0, 0) and shows its second model, so
        // it is the level 2 chest.
        Host.Wait(1.2f);
        GiftObject gift = Obj("parentSet").transform.GetChild(1).GetComponent<GiftObject>();
        Assert.Equal(new Vector3(6f, 0f, 0f), gift.transform.position);
        Assert.True(gift.modelGift2.activeSelf);
        // A level 2 chest (its reward: exp) takes 2 + 2 hits.
        Player.instance.transform.position = new Vector3(6f, 0f, -3.5f);
        // Three swings 0.8 s apart each show the hit effect and play the impact clip while the
        // chest stays up.
        for (int i = 0; i < 3; i++)
        {
            Run("tap PanelButtonControl ButtonAttack");
            Host.Frame();
            Assert.True(gift.effectChestControl.effectHit.activeSelf);
            Host.Wait(0.8f);
        }
        Assert.True(gift.gameObject.activeSelf);
        Assert.Equal(3, Played.FindAll(c => c == "clipImpactGift").Count);
        Run("tap PanelButtonControl ButtonAttack");
        // The fourth swing breaks the chest. A reward object shows for under 0.5 s, then the exp
        // reward lands: 40 on the slider, the player's level-up effect and the collect clip.
        Host.Wait(1.1f);
        Assert.False(gift.gameObject.activeSelf);
        GameObject reward = EffectGlobal.instance.effectChestMove.objGift;
        Assert.True(reward.activeSelf);
        Host.Wait(0.5f);
        Assert.False(reward.activeSelf);
        Assert.Equal(40f, Get<Slider>("sliderExp").value);
        Assert.True(Player.instance.effect_Player_Control.effectLevelUp.activeSelf);
        Assert.Contains("clipCollectExp", Played);
        // Back for the next wave, each pooled chest shows only its new level's model.
        Kill(10);
        // The 6 s wait covers the wave 2 countdown and the chest setup.
        Host.Wait(6f);
        Transform chests = Obj("parentSet").transform;
        for (int i = 0; i < chests.childCount; i++)
        {
            GiftObject c = chests.GetChild(i).GetComponent<GiftObject>();
            // Assert.Single with a predicate fails on zero or several active models. So a pooled
            // chest that was a higher level before must have its old model hidden.
            Assert.Single(new[] { c.modelGift1, c.modelGift2, c.modelGift3, c.modelGift4 }, m => m.activeSelf);
        }
    }

    [Fact]
    public void GiftRewards_EachCategory_ShieldBlocksWhileItLasts()
    {
        StartArena("DATA_GOLD", 100);
        Player p = Player.instance;
        Effect_Player_Control e = p.effect_Player_Control;
        PanelInfoPlayer info = p.panelInfoPlayer;
        p.dtoPlayer.hpCurrent = 30f;
        // From 30 HP, a level 2 HP gift lifts the player to 70 and shows the full-HP effect.
        p.SetGiftReward((int)CategoryGift.AddHP, 2);
        Assert.Equal(70f, info.sliderHP.value);
        Assert.True(e.effectHPFull.activeSelf);
        // A level 3 critical gift sets the charge to 6. A level 3 coin gift takes the seeded 100
        // gold to 700.
        p.SetGiftReward((int)CategoryGift.AddCriticalDmg, 3);
        Assert.Equal(6f, info.sliderCritDmg.value);
        Assert.True(e.effectCritialDmgFull.activeSelf);
        p.SetGiftReward((int)CategoryGift.Coin, 3);
        Assert.Equal(700, DataGame.getI("DATA_GOLD"));
        Assert.True(e.effectCoin.activeSelf);
        p.SetGiftReward((int)CategoryGift.X2Attack, 1);
        Assert.True(e.effectX2Dmg.activeSelf);
        TowerObject tower = Get<TowerObject>("TowerObject1");
        // Under the x2 attack gift, a 20-damage call on the tower removes 40.
        tower.TakeDamage(20f);
        Assert.Equal(tower.maxHP - 40f, tower.HPCurrent);
        p.SetGiftReward((int)CategoryGift.Shield, 1);
        Assert.True(e.effectNotLoseHp.activeSelf);
        // Each reward plays its own collect clip, in the order the rewards were given.
        Assert.Equal(new[] { "clipCollectHP", "clipCollectCritialDmg", "clipCollectCoin", "clipCollectX2Dmg", "clipCollectShield" },
            Played.FindAll(c => c.StartsWith("clipCollect")));
        // A level 1 shield lasts about 10 s. A 50 hit at its start leaves HP at 70, and by 10.1 s
        // the shield effect is gone.
        p.TakeDamage(50f);
        Host.Wait(9.9f);
        Assert.Equal(70f, p.dtoPlayer.hpCurrent);
        Host.Wait(0.2f);
        Assert.False(e.effectNotLoseHp.activeSelf);
        float hp = p.dtoPlayer.hpCurrent;
        // Once the shield is over, the same 50 hit lands in full.
        p.TakeDamage(50f);
        Assert.Equal(hp - 50f, p.dtoPlayer.hpCurrent);
        // About 15 s after it was given, the x2 effect has ended.
        Host.Wait(5f);
        Assert.False(e.effectX2Dmg.activeSelf);
    }

    [Fact]
    public void Job21_Defeat()
    {
        // The saved record is 7 and only 2 kills are made, so game over shows 2 beside 7 and
        // submits 7 to the leaderboard.
        StartArena("HIGHT_KILL", 7);
        Kill(2);
        Player p = Player.instance;
        // The player is running, so the test can check that death stops the footsteps.
        Run("drag Joystick 0 80");
        // 30 damage from 100 leaves 70 and shows blood. The next 70 empties HP, stops the game and
        // shows exactly one interstitial ad.
        p.TakeDamage(30f);
        Assert.Equal(70f, p.panelInfoPlayer.sliderHP.value);
        Assert.True(p.effect_Player_Control.effectBlood.activeSelf);
        p.TakeDamage(70f);
        Assert.False(Utils.gameRun);
        Assert.False(SoundControl.instance.audioFootStep.isPlaying);
        Assert.Single(InterstitialAd.shown);
        Host.Wait(4.1f);
        PanelGameOver over = Get<PanelGameOver>("PanelGameOver");
        Assert.Equal(("2", "7"), (over.txtKill.text, over.txtHightScore.text));
        Assert.Contains("score 7 leaderboard_01", PlayGamesPlatform.kept);
        // Top score opens the leaderboard UI. Menu loads the home scene, whose Panel_Button is
        // there a frame later.
        Run("tap PanelGameOver ButtonTopScore");
        Assert.Contains("leaderboard UI leaderboard_01", PlayGamesPlatform.kept);
        Run("tap PanelGameOver ButtonMenu");
        Host.Frame();
        Assert.NotNull(Obj("Panel_Button"));
        Assert.False(SoundControl.instance.audioFootStep.isPlaying);
    }

    // The panel shows its parts a second apart, the buttons last; Reload starts a new game.
    [Fact]
    public void GameOver_RevealsInSteps_ReloadPlaysAgain()
    {
        StartArena();
        Player.instance.TakeDamage(100f);
        // Death stops the music and plays the lose clip at once.
        Assert.False(SoundControl.instance.audioMusic.isPlaying);
        Assert.Contains("clipPanelLoseShow", Played);
        // Commands.Run returns a string starting with "error" because the buttons cannot be tapped
        // yet.
        Assert.StartsWith("error", Commands.Run("tap PanelGameOver ButtonReload"));
        PanelGameOver over = Get<PanelGameOver>("PanelGameOver");
        GameObject[] steps = { over.textGameOver, over.groupKill, over.groupHightScore, over.groupButton };
        // Each step is hidden when checked and shown one second later: the title at 1.5 s, kills
        // at 2.5 s, the record at 3.5 s and the buttons at 4.5 s.
        Host.Wait(0.5f);
        foreach (GameObject step in steps)
        {
            Assert.False(step.activeSelf);
            Host.Wait(1f);
            Assert.True(step.activeSelf);
        }
        Run("tap PanelGameOver ButtonReload");
        // After Reload and the 5 s countdown the panel is gone and the game runs again.
        Host.Wait(5f);
        Assert.Null(Obj("PanelGameOver"));
        Assert.True(Utils.gameRun);
    }

    // After death, hits, attacks and pause change nothing, and the game is lost once.
    [Fact]
    public void Death_StopsTheGameOnce()
    {
        StartArena();
        Player p = Player.instance;
        p.TakeDamage(100f);
        // The state taken right after death must survive further hits, an attack and a pause
        // attempt.
        int state = Utils.statePlayer;
        p.TakeDamage(50f);
        Assert.Equal(0f, p.dtoPlayer.hpCurrent);
        Run("tap PanelButtonControl ButtonAttack");
        Run("tap PanelInfoGame ButtonPauseGame");
        // Pause is refused after death, so time keeps running and no pause panel opens.
        Assert.Equal(1f, Time.timeScale);
        Host.Wait(5f);
        Assert.Equal(state, Utils.statePlayer);
        Assert.Equal(0f, p.dtoPlayer.hpCurrent);
        Assert.Null(Obj("PanelPauseGame"));
        // Each effect of losing happens once: one ad, one score submission, one lose clip and one
        // hurt clip.
        Assert.Single(InterstitialAd.shown);
        Assert.Single(PlayGamesPlatform.kept, k => k.StartsWith("score"));
        Assert.Single(Played, c => c == "clipPanelLoseShow");
        Assert.Single(Played, c => c == "clipHurt");
    }

    [Fact]
    public void Job22_Pause()
    {
        StartArena("DATA_SOUND", 1f, "DATA_MUSIC", 1f);
        Run("tap PanelInfoGame ButtonPauseGame");
        // Pausing freezes time, opens the panel, stops the music and shows one interstitial ad.
        Assert.Equal(0f, Time.timeScale);
        Assert.NotNull(Obj("PanelPauseGame"));
        Assert.False(SoundControl.instance.audioMusic.isPlaying);
        Assert.Single(InterstitialAd.shown);
        // The sound button saves 0, and the toggle's isOn is true, so isOn marks the muted state.
        Run("tap PanelPauseGame Button_Sound");
        Assert.Equal(0f, DataGame.getF("DATA_SOUND"));
        Assert.True(Get<Toggle>("toggleSound").isOn);
        Run("tap PanelPauseGame Button_Continue");
        // Continue closes the panel within 0.4 s, restores time and plays the music again.
        Host.Wait(0.4f);
        Assert.Null(Obj("PanelPauseGame"));
        Assert.Equal(1f, Time.timeScale);
        Assert.True(SoundControl.instance.audioMusic.isPlaying);
    }

    // The panel grows in; the music toggle stops and restarts the music; Reload and Menu leave with time
    // running and the footsteps stopped.
    [Fact]
    public void Pause_PanelAndMusicToggle_ReloadAndMenuStopFootsteps()
    {
        StartArena("DATA_MUSIC", 1f);
        // Running before pausing lets the test check that leaving by Reload or Menu stops the
        // footsteps.
        Run("drag Joystick 0 80");
        Run("tap PanelInfoGame ButtonPauseGame");
        Transform panel = Obj("PanelPauseGame").transform;
        // The panel scale goes from 0 to 1 within 0.4 s.
        Assert.Equal(0f, panel.localScale.x);
        Host.Wait(0.4f);
        Assert.Equal(1f, panel.localScale.x);
        Assert.False(Get<Toggle>("toggleMusic").isOn);
        Run("tap PanelPauseGame Button_Music");
        Assert.Equal(0f, DataGame.getF("DATA_MUSIC"));
        Assert.True(Get<Toggle>("toggleMusic").isOn);
        // A second tap saves 1 again and the music plays.
        Run("tap PanelPauseGame Button_Music");
        Assert.Equal(1f, DataGame.getF("DATA_MUSIC"));
        Assert.True(SoundControl.instance.audioMusic.isPlaying);
        // Reload makes a new Player, so the old reference is compared by identity.
        Player before = Player.instance;
        Run("tap PanelPauseGame Button_Reload");
        Host.Frame();
        Assert.Equal(1f, Time.timeScale);
        Assert.NotSame(before, Player.instance);
        Assert.False(SoundControl.instance.audioFootStep.isPlaying);
        // 4.5 s covers the new countdown, so pause works again.
        Host.Wait(4.5f);
        Run("drag Joystick 0 80");
        Run("tap PanelInfoGame ButtonPauseGame");
        Run("tap PanelPauseGame ButtonMenu");
        Host.Frame();
        Assert.Equal(1f, Time.timeScale);
        Assert.NotNull(Obj("Panel_Button"));
        Assert.False(SoundControl.instance.audioFootStep.isPlaying);
    }

    // Pause works only while the game runs; monsters stand still until Continue.
    [Fact]
    public void Pause_OnlyWhileRunning_ContinueRestoresTime()
    {
        // Starting from the menu puts the game in its countdown at 2 s, so the pause tap does
        // nothing.
        Start();
        Run("tap Panel_Button ButtonPlay");
        Host.Wait(2f);
        Run("tap PanelInfoGame ButtonPauseGame");
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(Obj("PanelPauseGame"));
        Host.Wait(4f);
        // By 6 s the game runs and pause works. A monster's position holds for 2 s and changes
        // within a second of Continue.
        Run("tap PanelInfoGame ButtonPauseGame");
        Transform m = MonsterControl.instance.parentMonster.GetChild(0);
        Vector3 pos = m.position;
        Host.Wait(2f);
        Assert.Equal(pos, m.position);
        Run("tap PanelPauseGame Button_Continue");
        Host.Wait(1f);
        Assert.NotEqual(pos, m.position);
    }

    [Fact]
    public void Job23_GuideArrowFpsHpBarsDamageNumber()
    {
        StartArena();
        // The host label shows the frame time and rate, 33.3 ms and 30 fps.
        Assert.Contains("33.3 ms (30 fps)", Host.Labels);
        Assert.Null(Obj("arrow"));
        // The guide arrow exists only once a monster has spawned, about 1.07 s in, and it points
        // at that monster.
        Host.Wait(1.07f);
        MonsterObject m = MonsterControl.instance.parentMonster.GetChild(0).GetComponent<MonsterObject>();
        Assert.NotNull(Obj("arrow"));
        Assert.True(Faces(Obj("PlayerArrow").transform, m.transform.position));
        Transform canvas = m.uiCanvasWorldMonster.transform;
        Assert.True(Faces(canvas, Camera.main.transform.position));
        // A sword hit: the HP slider drops and the damage number flies up, then hides.
        m.transform.position = new Vector3(0f, 0f, 2f);
        Run("tap PanelButtonControl ButtonAttack");
        Host.Frame();
        // The first swing deals 20, so the monster's slider drops from 100 to 80 and the flying
        // text reads "20".
        Assert.Equal(80f, m.uiCanvasWorldMonster.sliderHP.value);
        TextFlyMonster fly = m.uiCanvasWorldMonster.txtTextFly;
        Assert.Equal("20", fly.txtFly.text);
        float y = fly.transform.localPosition.y;
        // The number is still up and higher after 0.5 s, and hidden by 1.1 s.
        Host.Wait(0.5f);
        Assert.True(fly.gameObject.activeSelf);
        Assert.True(fly.transform.localPosition.y > y);
        Host.Wait(0.6f);
        Assert.False(fly.gameObject.activeSelf);
        // The tower's HP bar turns to the player.
        Transform bar = Get<TowerObject>("TowerObject1").towerHP.transform;
        // With the player at the origin the bar faces the origin. After the player moves, it turns
        // to the new position within a second.
        Assert.True(Faces(bar, Vector3.zero));
        Player.instance.transform.position = new Vector3(8.5f, 0f, 0f);
        Host.Wait(1f);
        Assert.True(Faces(bar, Player.instance.transform.position));
    }
}
