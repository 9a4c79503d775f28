// The arena (GamePlay): countdown, waves, moving, sword and archer combos, monsters, wave end, and the rules they rest on.
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ArenaTests : GameTest
{
    /// <summary>
    /// Monsters are reached by child index under the spawn parent, so Monster(i) follows spawn
    /// order.
    /// </summary>
    static Transform Monsters => MonsterControl.instance.parentMonster;
    static MonsterObject Monster(int i) => Monsters.GetChild(i).GetComponent<MonsterObject>();
    static Vector3 Pos => Player.instance.transform.position;

    // The shield gift (40 s): hits of monsters and towers no longer break the player's state.
    static void Shield() => Player.instance.SetGiftReward((int)CategoryGift.Shield, 4);

    // Kills n monsters of the wave as they spawn.
    static void Kill(int n)
    {
        // The counter moves only on a kill, and a frame runs after each pass, so the loop keeps
        // running frames until n monsters have spawned and died. Monsters already dead under the
        // parent are skipped by their state, so none is counted twice.
        for (int k = 0; k < n; Host.Frame())
            for (int i = 0; i < Monsters.childCount && k < n; i++)
                if (Monster(i).monsterMove.stateMonster != (int)StateMonster.Die)
                {
                    Monster(i).Die();
                    k++;
                }
    }

    // Puts a monster 4.5 in front of the player: it catches the player and stops to attack ~3 away,
    // within the sword's hit boxes.
    static MonsterObject InFront(MonsterObject m, float hp = 100f)
    {
        // The player starts at the origin facing +z, so z 4.5 is straight ahead. hp lets a test
        // make the next 20-damage swing lethal (10) or not (100).
        m.transform.position = new Vector3(0, 0, 4.5f);
        m.dtoMonster.hpCurrent = hp;
        // 0.8 s lets the monster close in and switch to Attack, which must hold before the monster
        // is returned.
        Host.Wait(0.8f);
        Assert.Equal((int)StateMonster.Attack, m.monsterMove.stateMonster);
        return m;
    }

    [Fact]
    public void Job10_StartCountdown()
    {
        Start();
        Run("tap Panel_Button ButtonPlay");
        // Clearing the clips right after the tap keeps the button click out of the list.
        SoundControl.instance.audioFX.played.Clear();
        Host.Wait(0.5f);
        Assert.Null(Obj("PanelWaveNum"));
        // From 1.5 s the panel counts 3, 2, 1 one second apart, and two tick clips have played by
        // the time it shows 1.
        Host.Wait(1f);
        Assert.Equal("3", TextOf("txtNum"));
        Host.Wait(1f);
        Assert.Equal("2", TextOf("txtNum"));
        Host.Wait(1f);
        Assert.Equal("1", TextOf("txtNum"));
        Assert.Equal(new[] { "clipTimeTichTac", "clipTimeTichTac" }, Played);
        Assert.False(Utils.gameRun);
        // At 4.5 s the panel closes, the game runs, the start-wave clip plays last and the wave
        // label reads "Wave 1".
        Host.Wait(1f);
        Assert.Null(Obj("PanelWaveNum"));
        Assert.True(Utils.gameRun);
        Assert.Equal("clipStartWave", Played.Last());
        Assert.Equal("Wave 1", TextOf("txtWave"));
    }

    [Fact]
    public void Job11_Wave()
    {
        // Saved best wave 2: wave 3 has 10 + 2 x 2 monsters of model 3 (index 2), towers 500 + 2 x 50.
        StartArena("wave", 2);
        // The shield keeps monster hits from breaking the player's state during the 16 s watch.
        Shield();
        Assert.Equal("Wave 3", TextOf("txtWave"));
        Assert.Equal("Kill 0/14", TextOf("txtKill"));
        foreach (string name in new[] { "TowerObject1", "TowerObject2" })
        {
            Assert.Equal(600f, Get<TowerObject>(name).maxHP);
            Assert.Equal(600f, Get<TowerObject>(name).HPCurrent);
        }
        List<float> times = new List<float>();
        // Each new child's spawn time is recorded. It must stand within 0.1 of one of the four
        // spawn points and carry model 3.
        for (float end = Time.time + 16f; Time.time < end; Host.Frame())
            if (Monsters.childCount > times.Count)
            {
                MonsterObject m = Monster(times.Count);
                times.Add(Time.time);
                Assert.InRange(Enumerable.Range(0, 4).Min(j => Vector3.Distance(Obj("lstPosInitMonster" + j).transform.position, m.transform.position)), 0f, 0.1f);
                Assert.Equal("MonsterModel3(Clone)", m.transParentMonster.GetChild(0).name);
            }
        Assert.Equal(14, times.Count);
        // Fourteen spawns from first to last take 13 s, so one monster spawns per second.
        Assert.Equal(13f, times[13] - times[0], 1);
        Transform chests = Obj("parentSet").transform;
        // Four chests stand at the four gift points, in order.
        Assert.Equal(4, chests.childCount);
        for (int i = 0; i < 4; i++)
            Assert.Equal(Obj("lstPosGift" + i).transform.position, chests.GetChild(i).position);
    }

    [Fact]
    public void Job12_Move()
    {
        StartArena();
        Run("drag Joystick 0 80");
        Assert.Equal((int)StatePlayer.RUN, Utils.statePlayer);
        Assert.True(SoundControl.instance.audioFootStep.isPlaying);
        Host.Wait(1f);
        // Stick y 0.8 x speed 5: 4 units a second forward (+z).
        Assert.Equal(4f, Pos.z, 1);
        Assert.Equal(0f, Pos.x, 3);
        // Adding stick x turns the player while it still runs.
        Run("drag Joystick 50 80");
        Host.Wait(0.5f);
        // Stick x 0.5 x 120 degrees a second.
        Assert.Equal(30f, Player.instance.transform.eulerAngles.y, 0);
        Run("release Joystick");
        Assert.Equal((int)StatePlayer.IDLE_ATTACK, Utils.statePlayer);
        Assert.False(SoundControl.instance.audioFootStep.isPlaying);
        // Release returns to IDLE_ATTACK, stops the footsteps and leaves the player still.
        Vector3 stop = Pos;
        Host.Wait(0.5f);
        Assert.Equal(stop, Pos);
    }

    [Fact]
    public void Job13_SwordCombo()
    {
        StartArena();
        Shield();
        // 1.1 s in, the first monster exists and can be put in front.
        Host.Wait(1.1f);
        MonsterObject m = InFront(Monster(0));
        // Three presses queue the whole combo. The first swing lands on the next frame for 20,
        // from 100 to 80.
        for (int i = 0; i < 3; i++)
            Run("tap PanelButtonControl ButtonAttack");
        Host.Frame();
        Assert.Equal(80f, m.dtoMonster.hpCurrent);
        // Each swing finds the monster in front again (the hits knock it back): 20, 30, then 50 kills it.
        foreach (float swing in new[] { 0.6f, 0.4f })
        {
            Host.Wait(swing);
            m.transform.position = new Vector3(0, 0, 2.5f);
            Host.Wait(0.1f);
        }
        // After the third swing the player is in Attack3, the monster is dead, the combo shows "x
        // 3", the skill projectile is out and the fourth sword clip has played.
        Assert.Equal((int)StatePlayer.Attack3, Utils.statePlayer);
        Assert.Equal((int)StateMonster.Die, m.monsterMove.stateMonster);
        Assert.Equal("x 3", TextOf("txtcombo"));
        Assert.NotNull(Obj("objSkill"));
        Assert.Contains("clipSwordAttack4", Played);
    }

    [Fact]
    public void Job14_ArcherCombo()
    {
        StartArena();
        Shield();
        Host.Wait(0.1f);
        MonsterObject m = Monster(0);
        // The monster stands 6 units ahead, in the path of the arrow.
        m.transform.position = new Vector3(0, 0, 6f);
        Run("tap PanelButtonControl ButtonAttackArcher");
        Assert.Equal((int)StatePlayer.Attack1_Archer, Utils.statePlayer);
        Transform pool = Obj("PlayerArcherAttackControl").transform;
        // The first arrow is out 0.8 s after the press. By 0.9 s it has passed the monster,
        // dealing 20, and keeps flying.
        Host.Wait(0.8f);
        Transform arrow = pool.GetChild(0);
        Assert.True(arrow.gameObject.activeSelf);
        Host.Wait(0.1f);
        Assert.InRange(arrow.position.z, 5f, 19f);
        Assert.Equal(80f, m.dtoMonster.hpCurrent);
        // By 1.1 s the arrow is hidden between z 17 and 24.
        Host.Wait(0.2f);
        // The wall at z 22 (4 thick) stops it.
        Assert.False(arrow.gameObject.activeSelf);
        Assert.InRange(arrow.position.z, 17f, 24f);
        // Five more shots: the pool holds five arrows and reuses them.
        for (int i = 0; i < 5; i++)
        {
            Run("tap PanelButtonControl ButtonAttackArcher");
            Host.Wait(0.85f);
        }
        Assert.Equal(5, pool.childCount);
        // With shots 0.85 s apart, exactly one pooled arrow is active at the end.
        Assert.Single(Enumerable.Range(0, 5), i => pool.GetChild(i).gameObject.activeSelf);
    }

    [Fact]
    public void Job15_Monsters()
    {
        StartArena();
        Host.Wait(0.1f);
        MonsterObject m = Monster(0);
        MonsterMove move = m.monsterMove;
        Vector3 spawn = m.transform.position;
        // A monster left alone wanders: 1 s after spawning it is in RandomMove and away from its
        // spawn point.
        Host.Wait(1f);
        Assert.Equal((int)StateMonster.RandomMove, move.stateMonster);
        Assert.NotEqual(spawn, m.transform.position);
        // Within 10 units it catches the player and attacks from about 3.
        m.transform.position = new Vector3(0, 0, 8f);
        Host.Frame();
        Assert.Equal((int)StateMonster.Catch, move.stateMonster);
        Host.Wait(2.5f);
        Assert.Equal((int)StateMonster.Attack, move.stateMonster);
        // delayAttack lies between 1 and 2 s and sets the rhythm of the claw.
        Assert.InRange(move.delayAttack, 1f, 2f);
        GameObject claw = m.Collider_Monster_Attack.gameObject;
        List<float> hits = new List<float>();
        // Over 2.5 delays, two claw openings are counted. The 1.05 s gap keeps one opening that
        // lasts several frames from counting twice, and each opening takes 5 HP on the next frame.
        for (float end = Time.time + 2.5f * move.delayAttack; Time.time < end; Host.Frame())
            if (claw.activeSelf && (hits.Count == 0 || Time.time - hits.Last() > 1.05f))
            {
                // The open claw hurts the player by the monster's damage.
                hits.Add(Time.time);
                float hp = Player.instance.dtoPlayer.hpCurrent;
                Host.Frame();
                Assert.Equal(hp - 5f, Player.instance.dtoPlayer.hpCurrent);
            }
        Assert.Equal(2, hits.Count);
        // The two hits come one delayAttack apart, within 0.05 s.
        Assert.InRange(hits[1] - hits[0], move.delayAttack - 0.05f, move.delayAttack + 0.05f);
        // Killed: kill count, exp, then shrinks, shows its death effect and goes.
        Shield();
        // With 10 HP, one 20-damage swing kills it, counting the kill and giving 20 exp at once.
        InFront(m, 10f);
        Run("tap PanelButtonControl ButtonAttack");
        Host.Frame();
        Assert.Equal((int)StateMonster.Die, move.stateMonster);
        Assert.Equal("Kill 1/10", TextOf("txtKill"));
        Assert.Equal(20f, Get<Slider>("sliderExp").value);
        // The monster is shrinking at 5.5 s, shows its death effect by 7 s and is destroyed by 8.5
        // s. Unity's == reports a destroyed object as null.
        Host.Wait(5.5f);
        Assert.InRange(m.transform.localScale.x, 0.1f, 0.9f);
        Host.Wait(1.5f);
        Assert.True(m.effectMonsterControl.effectDie.activeSelf);
        Host.Wait(1.5f);
        Assert.True(m == null);
    }

    [Fact]
    public void Job16_WaveEnd()
    {
        // With saved wave 1 the game plays wave 2 with 12 monsters. 11 are killed, and the 12th is
        // taken in front once it has spawned.
        StartArena("wave", 1);
        Shield();
        Kill(11);
        Host.Wait(1.1f);
        MonsterObject last = InFront(Monster(Monsters.childCount - 1), 10f);
        // Clearing the kept reports isolates what the wave end sends.
        PlayGamesPlatform.kept.Clear();
        Run("tap PanelButtonControl ButtonAttack");
        Host.Frame();
        // Finishing wave 2 saves 2 as the best wave, sends one wave achievement and starts the
        // wave 3 countdown at once.
        Assert.Equal((int)StateMonster.Die, last.monsterMove.stateMonster);
        Assert.Equal(2, DataGame.getI("wave"));
        Assert.Equal(new[] { "achievement achievement_06 10" }, PlayGamesPlatform.kept);
        Assert.Equal("3", TextOf("txtNum"));
        Host.Wait(1f);
        Assert.Equal("2", TextOf("txtNum"));
        // About 3.1 s after the kill, wave 3 with 14 monsters is running.
        Host.Wait(2.1f);
        Assert.Null(Obj("PanelWaveNum"));
        Assert.Equal("Wave 3", TextOf("txtWave"));
        Assert.Equal("Kill 0/14", TextOf("txtKill"));
    }

    // Each swing's hit box and the third attack's projectile hurt a tower; the projectile flies on 10 a second and hides.
    [Fact]
    public void SwordCombo_EverySwingHitsTower_ProjectileFliesThenHides()
    {
        StartArena();
        Shield();
        TowerObject tower = Get<TowerObject>("TowerObject1");
        // The tower stands where all three swings and the projectile reach it.
        tower.transform.position = new Vector3(2.5f, 0, 1.5f);
        for (int i = 0; i < 3; i++)
            Run("tap PanelButtonControl ButtonAttack");
        // By 1.22 s the wave 1 tower of 500 has lost 160, leaving 340.
        Host.Wait(1.22f);
        // 20 + 30 + 50 from the swings, 60 from the projectile.
        Assert.Equal(340f, tower.HPCurrent);
        GameObject skill = Obj("objSkill");
        Host.Wait(1f);
        // A second later the projectile is near z 10, and within another 0.5 s it is hidden.
        Assert.Equal(10f, skill.transform.position.z, 0);
        Host.Wait(0.5f);
        Assert.False(skill.activeSelf);
    }

    /// <summary>
    /// Each queued press adds one more state before the chain returns to 1. The expected values are
    /// compared as numbers.
    /// </summary>
    [Theory]
    [InlineData("ButtonAttack", 1, new[] { 5, 1 })]
    [InlineData("ButtonAttack", 2, new[] { 5, 6, 1 })]
    [InlineData("ButtonAttackArcher", 1, new[] { 14, 1 })]
    [InlineData("ButtonAttackArcher", 2, new[] { 14, 15, 1 })]
    [InlineData("ButtonAttackArcher", 3, new[] { 14, 15, 16, 1 })]
    public void QueuedPressesChainTheCombo(string button, int presses, int[] states)
    {
        StartArena();
        Shield();
        for (int i = 0; i < presses; i++)
            Run("tap PanelButtonControl " + button);
        List<int> seen = new List<int> { Utils.statePlayer };
        // 90 frames, 3 s at 30 fps, is long enough for the longest chain to finish.
        for (int f = 0; f < 90; f++, Host.Frame())
            if (Utils.statePlayer != seen.Last())
                seen.Add(Utils.statePlayer);
        Assert.Equal(states, seen);
    }

    [Fact]
    public void HitMonsterIsKnockedBackAndDiesOnce()
    {
        StartArena();
        Shield();
        Host.Wait(0.1f);
        MonsterObject m = InFront(Monster(0));
        float z = m.transform.position.z;
        Run("tap PanelButtonControl ButtonAttack");
        Host.Frame();
        // A hit that does not kill puts the monster in TakeDamage, and within 0.5 s it is pushed
        // over 0.5 further from the player.
        Assert.Equal((int)StateMonster.TakeDamage, m.monsterMove.stateMonster);
        Host.Wait(0.5f);
        Assert.True(m.transform.position.z > z + 0.5f, "knocked back to " + m.transform.position);
        Host.Wait(0.6f);
        // After it recovers, resetting it to 10 HP makes the next swing lethal.
        InFront(m, 10f);
        Run("tap PanelButtonControl ButtonAttack");
        Host.Frame();
        Assert.Equal((int)StateMonster.Die, m.monsterMove.stateMonster);
        // Hits on the body change nothing.
        float hp = m.dtoMonster.hpCurrent;
        Host.Wait(0.7f);
        Run("tap PanelButtonControl ButtonAttack");
        Host.Frame();
        Assert.Equal(hp, m.dtoMonster.hpCurrent);
        Assert.Equal((int)StateMonster.Die, m.monsterMove.stateMonster);
        // The kill count and the 20 exp are counted once only.
        Assert.Equal("Kill 1/10", TextOf("txtKill"));
        Assert.Equal(20f, Player.instance.dtoPlayer.expCurrent);
    }

    [Fact]
    public void FinishingALowerWaveKeepsTheBest()
    {
        // Record 50 keeps kill achievements out of kept. The best wave is set to 3 after the start
        // while the game plays wave 1.
        StartArena("HIGHT_KILL", 50);
        Shield();
        DataGame.setI("wave", 3);
        PlayGamesPlatform.kept.Clear();
        Kill(10);
        // Finishing wave 1 keeps the saved 3 and sends nothing, but the countdown to the next wave
        // still starts.
        Assert.Equal(1, Utils.waveCurrent);
        Assert.Equal(3, DataGame.getI("wave"));
        Assert.Empty(PlayGamesPlatform.kept);
        Assert.NotNull(Obj("PanelWaveNum"));
    }
}
