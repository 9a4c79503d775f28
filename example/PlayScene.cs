// The GamePlay scene: the arena with its player, monsters, towers, chests and panels, every field wired.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using EVTETOR;

static class PlayScene
{
    // Layout: arena 40 x 40 around the origin (walls at +-22, 4 thick), player at the origin facing +z.
    static readonly Vector3[] posInitMonster = { new Vector3(15, 0, 0), new Vector3(-15, 0, 0), new Vector3(0, 0, 15), new Vector3(0, 0, -15) };
    /// <summary>
    /// Path points sit 8 out on each axis, inward from the spawn points at 15.
    /// </summary>
    static readonly Vector3[] pathMoveMonster = { new Vector3(8, 0, 0), new Vector3(-8, 0, 0), new Vector3(0, 0, 8), new Vector3(0, 0, -8) };
    /// <summary>
    /// Chests sit 6 out from the centre on each axis, closer in than the monsters' path points.
    /// </summary>
    static readonly Vector3[] posGift = { new Vector3(0, 0, 6), new Vector3(6, 0, 0), new Vector3(0, 0, -6), new Vector3(-6, 0, 0) };
    /// <summary>
    /// The two towers stand on opposite corners of the diagonal, 8.5 out on both x and z.
    /// </summary>
    static readonly Vector3[] posTower = { new Vector3(8.5f, 0, 8.5f), new Vector3(-8.5f, 0, -8.5f) };

    public static void Build()
    {
        // Prefabs wait under an inactive holder; Instantiate makes active clones of them.
        Transform prefabs = Kit.Obj("Prefabs", null, false).transform;

        GameObject cam = Kit.Add<Camera>().gameObject;
        cam.tag = "MainCamera";
        // The camera sits 18 up and 14 back along -z and is turned to face the origin, behind and
        // above the player.
        cam.transform.position = new Vector3(0, 18, -14);
        cam.transform.LookAt(Vector3.zero);

        Transform map = Kit.Obj("Map").transform;
        // Each wall is 48 long and centred 22 out, so it spans -24 to 24 and closes the corners
        // where it meets the walls across it; the inner faces at plus or minus 20 give the 40 x 40
        // arena.
        Wall(map, new Vector3(0, 0, 22), new Vector3(48, 4, 4));
        Wall(map, new Vector3(0, 0, -22), new Vector3(48, 4, 4));
        Wall(map, new Vector3(22, 0, 0), new Vector3(4, 4, 48));
        Wall(map, new Vector3(-22, 0, 0), new Vector3(4, 4, 48));

        // Canvas and panels
        UIGamePlay uiGamePlay = Kit.Add<UIGamePlay>();
        Transform ui = uiGamePlay.transform;

        PanelWaveNum waveNum = Kit.Add<PanelWaveNum>(ui, null, false);
        // The wave number text starts as "3".
        waveNum.txtNum = Kit.Text("txtNum", waveNum.transform, "3");
        waveNum.myAnimator = waveNum.gameObject.AddComponent<Animator>();
        // The wave number clip lasts 1 second and calls EventEndNumAdd at its end.
        waveNum.myAnimator.AddClip("TextNumWave", 1f, "EventEndNumAdd", true);
        uiGamePlay.panelWaveNum = waveNum;

        PanelPauseGame pause = Kit.Add<PanelPauseGame>(ui, null, false);
        pause.panelScaleAnim = pause.gameObject.AddComponent<PanelScaleAnim>();
        pause.toggleSound = Kit.Add<Toggle>(pause.transform, "toggleSound");
        pause.toggleMusic = Kit.Add<Toggle>(pause.transform, "toggleMusic");
        Kit.Buttons(pause.transform, pause.Button_Continue, pause.Button_Reload, pause.ButtonMenu, pause.Button_Sound, pause.Button_Music);

        PanelInfoGame info = Kit.Add<PanelInfoGame>(ui);
        info.txtWave = Kit.Text("txtWave", info.transform);
        info.txtKill = Kit.Text("txtKill", info.transform);
        // The combo animator starts inactive with a 0.5 second clip, and the combo text is its
        // child, so the text hides and shows with it.
        info.animCombo = Kit.Add<Animator>(info.transform, "animCombo", false);
        info.animCombo.AddClip("EffectComboAnim", 0.5f);
        info.txtcombo = Kit.Text("txtcombo", info.animCombo.transform);
        info.panelPauseGame = pause;
        Kit.Buttons(info.transform, info.ButtonPauseGame);
        uiGamePlay.panelInfoGame = info;

        // Hidden runs first, so textGameOver and the kill, high score and button groups already
        // exist as inactive children before they are used below.
        PanelGameOver over = Hidden(Kit.Add<PanelGameOver>(ui, null, false));
        over.textGameOver.AddComponent<Text>().text = "GAME OVER";
        over.txtKill = Kit.Text("txtKill", over.groupKill.transform);
        over.txtHightScore = Kit.Text("txtHightScore", over.groupHightScore.transform);
        // The buttons show with their group, the last step of the panel's reveal.
        Kit.Buttons(over.groupButton.transform, over.ButtonMenu, over.ButtonReload, over.ButtonTopScore);
        Kit.Add<GameManager>().panelGameOver = over;

        PanelInfoPlayer infoPlayer = Kit.Add<PanelInfoPlayer>(ui);
        infoPlayer.sliderHP = Kit.Add<Slider>(infoPlayer.transform, "sliderHP");
        infoPlayer.sliderExp = Kit.Add<Slider>(infoPlayer.transform, "sliderExp");
        infoPlayer.sliderCritDmg = Kit.Add<Slider>(infoPlayer.transform, "sliderCritDmg");
        infoPlayer.txtLevel = Kit.Text("txtLevel", infoPlayer.transform);

        PanelJoyStick joy = Kit.Add<PanelJoyStick>(ui);
        joy.joyStick = Kit.Add<Joystick>(joy.transform);

        // Player
        Player player = Kit.Add<Player>();
        GameObject pgo = player.gameObject;
        pgo.tag = "Player";
        player.myTransform = pgo.transform;
        // The player's sphere has radius 1 and is centred 1 above its feet.
        Kit.Sphere(pgo, 1f, false).center = new Vector3(0, 1, 0);
        player.speedMove = 5f;
        player.speedRotate = 120f;
        // A fresh player starts at full health, 100 of 100, and needs 100 experience to level.
        player.dtoPlayer = new DTOPlayer { hpMax = 100, hpCurrent = 100, expUpLevel = 100, CriticalDamageMax = 10,
            damageOne = 20, damageTwo = 30, damageThree = 50, damageThree2 = 60 };
        player.panelInfoPlayer = infoPlayer;
        PanelButtonControl control = Kit.Add<PanelButtonControl>(ui);
        control.player = player;
        Kit.Buttons(control.transform, control.ButtonAttack, control.ButtonAttackArcher);

        player.playerAnim = Kit.Add<PlayerAnim>(pgo.transform);
        player.playerAnim.mAnimator = player.playerAnim.gameObject.AddComponent<Animator>();
        // Hidden gives each public GameObject field of the player effects an inactive child; the
        // same effects object is shared with the third attack below.
        Effect_Player_Control effects = Hidden(Kit.Add<Effect_Player_Control>(pgo.transform));
        player.effect_Player_Control = effects;

        // Sword hit boxes: 1.5 in front of the player, radius 1.5, closed until a swing opens them.
        player.colliderAttackOne = Kit.Add<PlayerAttackAnim>(pgo.transform, "colliderAttackOne");
        player.colliderAttackOne.colliderAttack = HitBox<ColliderPlayerAttackOne>(player.colliderAttackOne.transform);
        player.colliderAttackTwo = Kit.Add<PlayerAttackAnim>(pgo.transform, "colliderAttackTwo");
        player.colliderAttackTwo.colliderAttack = HitBox<ColliderPlayerAttackTwo>(player.colliderAttackTwo.transform);
        PlayerAttackThreeAnim three = Kit.Add<PlayerAttackThreeAnim>(pgo.transform, "colliderAttackThree");
        three.colliderAttack = HitBox<ColliderPlayerAttackThree>(three.transform);
        // The third attack's skill sphere is an inactive child with radius 1.5, centred 0.5 up,
        // and it keeps the player.
        ColliderPlayerAttackThree2 skill = Kit.Add<ColliderPlayerAttackThree2>(three.transform, "objSkill", false);
        skill.player = player;
        Kit.Sphere(skill.gameObject, 1.5f, true).center = new Vector3(0, 0.5f, 0);
        three.objSkill = skill.gameObject;
        three.effect_Player_Control = effects;
        player.colliderAttackThree = three;

        // Archer pools sit at the world origin: the arrows' local position is the player's world one.
        PlayerArcherAttackControl archer = Kit.Add<PlayerArcherAttackControl>();
        archer.myTransform = archer.transform;
        archer.objArcherAttack1 = Arrow(prefabs, "objArcherAttack1", archer);
        // Each arrow template carries one of the three melee collider types, marked Range, so
        // arrows and swings share collider code.
        archer.objArcherAttack1.AddComponent<ColliderPlayerAttackOne>().attackcategory = AttackColliderCategory.Range;
        archer.objArcherAttack2 = Arrow(prefabs, "objArcherAttack2", archer);
        archer.objArcherAttack2.AddComponent<ColliderPlayerAttackTwo>().attackcategory = AttackColliderCategory.Range;
        archer.objArcherAttack3 = Arrow(prefabs, "objArcherAttack3", archer);
        archer.objArcherAttack3.AddComponent<ColliderPlayerAttackThree>().attackcategory = AttackColliderCategory.Range;
        player.playerArcherAttackControl = archer;

        // Monsters
        MonsterControl monsters = Kit.Add<MonsterControl>();
        monsters.panelInfoGame = info;
        // The arrow guide below reads monsters from this same parent object.
        monsters.parentMonster = Kit.Obj("parentMonster", monsters.transform).transform;
        monsters.lstPosInitMonster = Points(monsters.transform, "lstPosInitMonster", posInitMonster);
        monsters.lstPathMoveMonster = Points(monsters.transform, "lstPathMoveMonster", pathMoveMonster);
        // Three monster models, MonsterModel1 to MonsterModel3, wait under the prefab holder, each
        // with a legacy Animation.
        monsters.lstMonsterModel = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            MonsterAnim model = Kit.Add<MonsterAnim>(prefabs, "MonsterModel" + (i + 1));
            model.myAnimation = model.gameObject.AddComponent<Animation>();
            monsters.lstMonsterModel[i] = model.gameObject;
        }
        // The monster template also waits under the inactive holder.
        monsters.monsterObject = Monster(prefabs);

        PlayerArrow guide = Kit.Add<PlayerArrow>(pgo.transform);
        guide.arrow = Kit.Obj("arrow", guide.transform, false);
        guide.monsterParent = monsters.parentMonster.gameObject;
        // The arrow's looping clip turns it toward a monster at each loop's event.
        guide.gameObject.AddComponent<Animator>().AddClip("ArrowFollow", 0.5f, "FollowMonster", true, true);

        // Chests
        GiftControl gifts = Kit.Add<GiftControl>();
        gifts.lstPosGift = Points(gifts.transform, "lstPosGift", posGift);
        gifts.parentSet = Kit.Obj("parentSet", gifts.transform).transform;
        // Hidden creates the chest's GameObject fields as inactive children, so the four model
        // fields read a few lines below already exist when they are collected.
        GiftObject chest = Hidden(Kit.Add<GiftObject>(prefabs));
        chest.gameObject.tag = "Gift";
        Kit.Sphere(chest.gameObject, 1f, false).center = new Vector3(0, 0.5f, 0);
        chest.effectChestControl = Hidden(Kit.Add<EffectChestControl>(chest.transform));
        gifts.giftObject = chest.gameObject;
        gifts.lstModel = new[] { chest.modelGift1, chest.modelGift2, chest.modelGift3, chest.modelGift4 };

        EffectGlobal effectGlobal = Kit.Add<EffectGlobal>();
        effectGlobal.effectChestMove = Kit.Add<EffectChestMove>(effectGlobal.transform);
        // The flying chest object starts inactive.
        effectGlobal.effectChestMove.objGift = Kit.Obj("objGift", effectGlobal.effectChestMove.transform, false);

        // Towers, each with its destroy effect on a sibling that stays active when the tower goes.
        TowerControl towers = Kit.Add<TowerControl>();
        // One tower is built per entry in posTower, named TowerObject1, TowerObject2 and so on.
        towers.lstTowerObject = new TowerObject[posTower.Length];
        for (int i = 0; i < posTower.Length; i++)
            towers.lstTowerObject[i] = Tower(towers.transform, i + 1, posTower[i]);

        Kit.Add<FPSDisplay>();
    }

    static void Wall(Transform map, Vector3 pos, Vector3 size)
    {
        GameObject wall = Kit.Obj("Wall", map);
        wall.tag = "MapObject";
        wall.transform.localPosition = pos;
        // Each wall is tagged "MapObject", placed by local position under the map, and given a box
        // collider of the given size.
        wall.AddComponent<BoxCollider>().size = size;
    }

    static Transform[] Points(Transform parent, string name, Vector3[] pos)
    {
        // Children are named after the list plus an index, for example "lstPosGift0" to
        // "lstPosGift3", and placed at the matching local positions.
        Transform[] points = new Transform[pos.Length];
        for (int i = 0; i < pos.Length; i++)
        {
            points[i] = Kit.Obj(name + i, parent).transform;
            points[i].localPosition = pos[i];
        }
        return points;
    }

    // Gives every public GameObject field of c an inactive child named after the field.
    static T Hidden<T>(T c) where T : Component
    {
        // Fields are read from T, the type given at the call, and each public instance GameObject
        // field is replaced with a new inactive child, whatever it held before.
        foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
            if (f.FieldType == typeof(GameObject))
                f.SetValue(c, Kit.Obj(f.Name, c.transform, false));
        return c;
    }

    static GameObject HitBox<T>(Transform parent) where T : Component
    {
        // The hit box starts inactive, 0.5 up and 1.5 in front of its parent, with a sphere of
        // radius 1.5.
        GameObject box = Kit.Obj("colliderAttack", parent, false);
        box.AddComponent<T>();
        box.transform.localPosition = new Vector3(0, 0.5f, 1.5f);
        Kit.Sphere(box, 1.5f, true);
        return box;
    }

    static GameObject Arrow(Transform prefabs, string name, PlayerArcherAttackControl control)
    {
        // All three arrow templates are the same PlayerArcherAttack1 component; only their name
        // and the collider added by the caller differ.
        PlayerArcherAttack1 arrow = Kit.Add<PlayerArcherAttack1>(prefabs, name);
        arrow.myTransform = arrow.transform;
        arrow.playerArcherAttackControl = control;
        Kit.Sphere(arrow.gameObject, 1f, true);
        return arrow.gameObject;
    }

    static GameObject Monster(Transform prefabs)
    {
        MonsterObject monster = Kit.Add<MonsterObject>(prefabs);
        GameObject go = monster.gameObject;
        go.tag = "Monster";
        Kit.Sphere(go, 1.2f, false).center = new Vector3(0, 0.5f, 0);
        // A fresh monster has 100 hp, armor 10, damage 5 and gives 20 experience.
        monster.dtoMonster = new DTOMonster { hpMax = 100, hpCurrent = 100, armor = 10, damage = 5, exp = 20 };
        monster.transParentMonster = Kit.Obj("transParentMonster", go.transform).transform;

        MonsterMove move = go.AddComponent<MonsterMove>();
        move.myTransform = go.transform;
        move.myRigibody = go.AddComponent<Rigidbody>();
        move.navMeshAgent = go.AddComponent<NavMeshAgent>();
        // The agent stops 0.5 short of its target.
        move.navMeshAgent.stoppingDistance = 0.5f;
        move.monsterObject = monster;
        monster.monsterMove = move;

        UICanvasWorldMonster canvas = Kit.Add<UICanvasWorldMonster>(go.transform);
        // The monster's health canvas floats 3 above it, and its flying text starts inactive.
        canvas.transform.localPosition = new Vector3(0, 3, 0);
        canvas.gameObject.AddComponent<CanvasLatNguocHPBar>();
        canvas.sliderHP = Kit.Add<Slider>(canvas.transform, "sliderHP");
        canvas.txtTextFly = Kit.Add<TextFlyMonster>(canvas.transform, null, false);
        canvas.txtTextFly.txtFly = Kit.Text("txtFly", canvas.txtTextFly.transform);
        monster.uiCanvasWorldMonster = canvas;

        // Hidden fills the monster effects' GameObject fields with inactive children.
        monster.effectMonsterControl = Hidden(Kit.Add<EffectMonsterControl>(go.transform));

        // The claw: a trigger in front of the monster, open for a second per attack.
        ColliderMonsterAttack claw = Kit.Add<ColliderMonsterAttack>(go.transform, null, false);
        // The claw uses the same offset and radius as the player's sword hit boxes.
        claw.transform.localPosition = new Vector3(0, 0.5f, 1.5f);
        Kit.Sphere(claw.gameObject, 1.5f, true);
        claw.monsterObject = monster;
        monster.Collider_Monster_Attack = claw;
        return go;
    }

    static TowerObject Tower(Transform parent, int n, Vector3 pos)
    {
        TowerObject tower = Kit.Add<TowerObject>(parent, "TowerObject" + n);
        tower.gameObject.tag = "tower";
        tower.transform.localPosition = pos;
        Kit.Sphere(tower.gameObject, 1.5f, false).center = new Vector3(0, 1, 0);
        // A tower starts at full health, whatever maxHP the component holds.
        tower.HPCurrent = tower.maxHP;

        // The bullet starts inactive, 3 above the tower.
        tower.bullet = Kit.Add<TowerBullet>(tower.transform, "bullet", false);
        tower.bullet.transform.localPosition = new Vector3(0, 3, 0);
        Kit.Sphere(tower.bullet.gameObject, 1f, true);

        // The tower's health sprite sits 5 above it.
        tower.towerHP = Kit.Add<TowerHPSlider>(tower.transform, "towerHP");
        tower.towerHP.transform.localPosition = new Vector3(0, 5, 0);
        tower.towerHP.mSpriteHP = Kit.Add<SpriteRenderer>(tower.towerHP.transform, "mSpriteHP");
        tower.towerHP.mSpriteHP.sprite = Kit.Sprite("TowerHP");

        // The effect control is placed under the tower's parent at the same position rather than
        // under the tower, so it stays active when the tower is deactivated.
        tower.effectControl = Hidden(Kit.Add<TowerEffectControl>(parent, "TowerEffectControl" + n));
        tower.effectControl.transform.localPosition = pos;
        return tower;
    }
}
