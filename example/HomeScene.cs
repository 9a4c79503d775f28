// The GameHome scene: the menu's objects, scripts and wiring, and the persistent singletons.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Plugin;

static class HomeScene
{
    /// <summary>
    /// The menu is built first because the gem shop object created in BuildSingletons keeps the top
    /// info panel that BuildMenu returns.
    /// </summary>
    public static void Build()
    {
        PanelTopInfo topInfo = BuildMenu();
        BuildSingletons(topInfo);
    }

    static PanelTopInfo BuildMenu()
    {
        // Every menu panel below is parented to this UIGameHome canvas.
        Transform canvas = Kit.Add<UIGameHome>().transform;

        Panel_Button buttons = Kit.Add<Panel_Button>(canvas);
        buttons.txtHightKill = Kit.Text("txtHightKill", buttons.transform);
        Kit.Buttons(buttons.transform, buttons.ButtonPlay, buttons.ButtonQuest, buttons.ButtonOption);

        PanelTopInfo topInfo = Kit.Add<PanelTopInfo>(canvas);
        topInfo.txtGold = Kit.Text("txtGold", topInfo.transform);
        topInfo.txtGem = Kit.Text("txtGem", topInfo.transform);
        Kit.Buttons(topInfo.transform, topInfo.ButtonAddCoin, topInfo.ButtonAddGem, topInfo.ButtonShare, topInfo.ButtonRate, topInfo.ButtonMoreGame);
        // The spin button is kept as a field and carries ButtonSpinRotate, whose z rotation show
        // reports as "spin icon z".
        topInfo.btnSpin = Kit.Button("btnSpin", topInfo.transform, topInfo.ButtonSpin);
        Kit.Add<ButtonSpinRotate>(topInfo.btnSpin.transform);

        // Character panel: view/shop tabs and the model on show, which turns with the mouse and
        // wears the saved outfit (set 1 until one is saved).
        Home_PanelCharacter character = Kit.Add<Home_PanelCharacter>(canvas);
        character.SpriteForcus = Kit.Sprite("SpriteForcus");
        character.SpriteDefault = Kit.Sprite("SpriteDefault");
        character.imgView = Kit.Add<Image>(character.transform, "imgView");
        character.imgShop = Kit.Add<Image>(character.transform, "imgShop");
        // Only imgShop starts with a sprite, so show prints "-" for imgView until the panel sets
        // one.
        character.imgShop.sprite = character.SpriteDefault;
        character.txtLevel = Kit.Text("txtLevel", character.transform);
        character.modelView = Kit.Obj("modelView", character.transform);
        // objShop starts inactive while modelView is active, so the view tab's content is the one
        // showing.
        character.objShop = Kit.Obj("objShop", character.transform, false);
        Kit.Buttons(character.transform, character.ButtonViewCharacter, character.ButtonShop);
        Transform model = Kit.Add<PlayerAnimHome>(character.modelView.transform).transform;
        ClotherPlayer clother = Kit.Add<ClotherPlayer>(model);
        // Only set 1 starts shown; each set is a body and a weapon object, named for example
        // "clother2_body".
        clother.clother1 = Outfit(clother.transform, "clother1", true);
        clother.clother2 = Outfit(clother.transform, "clother2", false);
        clother.clother3 = Outfit(clother.transform, "clother3", false);

        // Panels and dialogs, closed at the start; each closes through its animation's event.
        PanelOption option = Kit.Add<PanelOption>(canvas, null, false);
        option.sliderSound = Kit.Add<Slider>(option.transform, "sliderSound");
        option.sliderMusic = Kit.Add<Slider>(option.transform, "sliderMusic");
        // As the scene's slider events: On Value Changed -> PanelOption.ChangeValueSound/Music.
        option.sliderSound.onValueChanged.AddListener(v => option.ChangeValueSound());
        // The lambdas drop the new value; each handler is called without an argument.
        option.sliderMusic.onValueChanged.AddListener(v => option.ChangeValueMusic());
        // The end-event name is passed per panel and differs between them ("EveneEndAnim",
        // "EventEndAnim", "EventEnd"); each is used exactly as written.
        option.myAnimator = CloseAnim(option.gameObject, "EveneEndAnim");
        Kit.Buttons(option.transform, option.ButtonOk);
        // Panel_Button was created before the options panel, so its reference is filled in only
        // now that both exist.
        buttons.panelOption = option;

        PanelNotifi notifi = Kit.Add<PanelNotifi>(canvas, null, false);
        notifi.txtInfo = Kit.Text("txtInfo", notifi.transform);
        // The notification panel gets its own Animator instead of CloseAnim: a 1.5 second "show"
        // clip whose end calls EventEnd.
        notifi.mAnimator = notifi.gameObject.AddComponent<Animator>();
        notifi.mAnimator.AddClip("show", 1.5f, "EventEnd", true);

        PanelSpin spin = Kit.Add<PanelSpin>(canvas, null, false);
        spin.rotateSpin = Kit.Obj("rotateSpin", spin.transform).transform;
        Kit.Buttons(spin.transform, spin.ButtonSpin);
        spin.buttonClose = Kit.Button("buttonClose", spin.transform, spin.ButtonClose, false);
        // The spin panel is created after the top info, character and notification panels because
        // it keeps all three.
        spin.panelTopInfo = topInfo;
        spin.panelCharacter = character;
        spin.panelNotifi = notifi;
        spin.myAnimator = CloseAnim(spin.gameObject, "EventEndAnim");
        // The top info panel and the spin panel refer to each other.
        topInfo.panelSpin = spin;

        PanelConfigYesNo yesNo = Kit.Add<PanelConfigYesNo>(canvas, null, false);
        yesNo.txtInfo = Kit.Text("txtInfo", yesNo.transform);
        yesNo.mAnimator = CloseAnim(yesNo.gameObject, "EventEnd");
        Kit.Buttons(yesNo.transform, yesNo.ButtonYes, yesNo.ButtonNo);
        topInfo.panelConfigYesNo = yesNo;

        PanelConfigOk ok = Kit.Add<PanelConfigOk>(canvas, null, false);
        ok.txtInfo = Kit.Text("txtInfo", ok.transform);
        ok.mAnimator = CloseAnim(ok.gameObject, "EventEnd");
        Kit.Buttons(ok.transform, ok.ButtonOK);
        topInfo.panelConfigOk = ok;

        return topInfo;
    }

    static void BuildSingletons(PanelTopInfo topInfo)
    {
        SoundControl sound = Kit.Add<SoundControl>();
        sound.audioMusic = Source(sound.transform, "audioMusic", true);
        sound.audioFX = Source(sound.transform, "audioFX", false);
        sound.audioFootStep = Source(sound.transform, "audioFootStep", true);
        // Every public instance AudioClip field on SoundControl is filled with Kit.Clip of its own
        // field name, so a new clip field of that kind gets a clip without a change here.
        foreach (FieldInfo f in typeof(SoundControl).GetFields(BindingFlags.Public | BindingFlags.Instance))
            if (f.FieldType == typeof(AudioClip))
                f.SetValue(sound, Kit.Clip(f.Name));

        UICanvasLoading loading = Kit.Add<UICanvasLoading>();
        // The loading panel starts inactive.
        loading.panelLoading = Kit.Obj("panelLoading", loading.transform, false);

        Kit.Add<AdmobControl>();
        Kit.Add<GameServiceController>();

        SoomlaControl soomla = Kit.Add<SoomlaControl>();
        // The store event handler sits on the same object as SoomlaControl.
        soomla.gameObject.AddComponent<StoreEventHandler>();
        soomla.panelInfo = topInfo;
        // The gem shop's buttons.
        Kit.Buttons(soomla.transform, soomla.BuyItem01, soomla.BuyItem02, soomla.BuyItem03, soomla.BuyItem04, soomla.BuyItem05);
    }

    // The panel's close animation: setting "state" to false plays it, and its end calls the event.
    static Animator CloseAnim(GameObject panel, string endEvent)
    {
        Animator animator = panel.AddComponent<Animator>();
        animator.AddClip("state=False", 0.3f, endEvent);
        return animator;
    }

    static GameObject[] Outfit(Transform parent, string set, bool shown)
    {
        // Both parts of a set share the same starting visibility.
        return new GameObject[] { Kit.Obj(set + "_body", parent, shown), Kit.Obj(set + "_weapon", parent, shown) };
    }

    static AudioSource Source(Transform parent, string name, bool loop)
    {
        AudioSource source = Kit.Add<AudioSource>(parent, name);
        // Music and footsteps loop; the effects source, built with false, does not.
        source.loop = loop;
        return source;
    }
}
