// The start's commands (the README's command table): one line in, the text to print out.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Turns one typed line into an action on the running scene or a text report, and always answers
/// with a string: success, usage text or an "error: " line, never an exception.
/// </summary>
public static class Commands
{
    /// <summary>
    /// Raised for expected input mistakes; Run prints only its message, while any other exception
    /// also echoes the command words and the exception's type name.
    /// </summary>
    class Fail : Exception
    {
        public Fail(string message) : base(message) { }
    }

    /// <summary>
    /// The number of space-separated words in each usage text is the exact word count Run demands,
    /// so "tap OBJECT BUTTON" means a tap line must have three words and "up" must stand alone.
    /// </summary>
    static readonly Dictionary<string, string> usage = new Dictionary<string, string>
    {
        { "tap", "tap OBJECT BUTTON" }, { "set", "set OBJECT VALUE" }, { "drag", "drag OBJECT DX DY" },
        { "release", "release OBJECT" }, { "press", "press X Y" }, { "move", "move X Y" }, { "up", "up" },
        { "wait", "wait SECONDS" }, { "show", "show" },
    };

    // Objects held by a drag: the press point and the last pointer position.
    static readonly Dictionary<GameObject, Vector2[]> held = new Dictionary<GameObject, Vector2[]>();
    // How much of each stand-in list the last show printed.
    static readonly Dictionary<List<string>, int> printed = new Dictionary<List<string>, int>();

    public static string Run(string line)
    {
        // Splitting on any whitespace with empty entries dropped makes extra spaces harmless, but
        // an object name that contains a space can never be matched; a blank line yields no words
        // and an empty answer.
        string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0)
            return "";
        try
        {
            if (!usage.ContainsKey(w[0]))
                return "error: unknown command '" + w[0] + "' (" + string.Join(", ", usage.Keys) + ")";
            // Example: "wait 1 2" has three words against the two in "wait SECONDS", so it returns
            // the usage line and nothing runs.
            if (w.Length != usage[w[0]].Split(' ').Length)
                return "error: usage: " + usage[w[0]];
            switch (w[0])
            {
                case "tap": Tap(Find(w[1]), w[2]); break;
                case "set": Set(Find(w[1]), F(w[2])); break;
                case "drag": Drag(Find(w[1]), new Vector2(F(w[2]), F(w[3]))); break;
                case "release": Release(Find(w[1])); break;
                // press, move and up feed pointer input and then call Host.Frame(), while tap,
                // set, drag and release call the components directly and do not.
                case "press": Input.Press(new Vector3(F(w[1]), F(w[2]), 0)); Host.Frame(); break;
                case "move": Input.Move(new Vector3(F(w[1]), F(w[2]), 0)); Host.Frame(); break;
                case "up": Input.Release(); Host.Frame(); break;
                case "wait": Host.Wait(F(w[1])); break;
                // Only show returns text on success; every other command answers with an empty
                // string.
                case "show": return Show();
            }
            return "";
        }
        catch (Exception e)
        {
            if (e is Fail)
                return "error: " + e.Message;
            // Example: "set slider1 x" gives "error: not a number: x", while an exception thrown
            // inside a handler gives "error: set slider1 0.5: " followed by its type name and
            // message.
            return "error: " + string.Join(" ", w) + ": " + e.GetType().Name + ": " + e.Message;
        }
    }

    static float F(string s)
    {
        float v;
        // The invariant culture means "0.5" parses under any system locale and "0,5" does not;
        // NumberStyles.Float also allows a sign and an exponent such as "1e3", but no thousands
        // separators.
        if (!float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v))
            throw new Fail("not a number: " + s);
        return v;
    }

    static GameObject Find(string name)
    {
        // Iterates a copy of Host.Objects and returns the first active object whose name matches
        // exactly; inactive objects with the same name are passed over, and no match raises Fail.
        foreach (GameObject go in new List<GameObject>(Host.Objects))
            if (go.name == name && go.activeInHierarchy)
                return go;
        throw new Fail("no active object '" + name + "'");
    }

    // A tap on a button: clicks the active button named name under the object, as a player can.
    static void Tap(GameObject go, string name)
    {
        // The first match in Host.Objects order wins, and the button must be a strict descendant
        // of go, since Under starts from the button's parent.
        foreach (GameObject b in Host.Objects)
            if (b.name == name && b.activeInHierarchy && b.GetComponent<Button>() != null && Under(b.transform, go.transform))
            {
                // The click listeners are invoked directly; no pointer events are sent to the
                // button.
                b.GetComponent<Button>().onClick.Invoke();
                return;
            }
        throw new Fail("no button '" + name + "' shown on " + go.name);
    }

    static bool Under(Transform t, Transform parent)
    {
        // Starting at t's parent means an object is never counted as under itself; a match at any
        // depth of nesting returns true.
        for (t = t.parent; t != null; t = t.parent)
            if (t == parent)
                return true;
        return false;
    }

    static void Set(GameObject go, float value)
    {
        Slider slider = go.GetComponent<Slider>();
        if (slider == null)
            throw new Fail(go.name + " has no Slider");
        // Assigning Slider.value clamps it to the slider's range and raises onValueChanged when
        // the value changes, so listeners wired to the slider run as they would for a player's
        // drag.
        slider.value = value;
    }

    /// <summary>
    /// The delta is measured from the press point, not from the last drag: for an object at (100,
    /// 50), "drag it 10 0" sends position (110, 50), and a following "drag it 20 0" sends (120,
    /// 50), not (130, 50).
    /// </summary>
    static void Drag(GameObject go, Vector2 delta)
    {
        // An object with neither a drag handler nor a pointer-down handler is refused before any
        // state is stored.
        if (go.GetComponent<IDragHandler>() == null && go.GetComponent<IPointerDownHandler>() == null)
            throw new Fail(go.name + " takes no pointer");
        Vector2[] points;
        // The first drag of an object takes its transform's x and y as the press point and sends
        // OnPointerDown once to each handler; later drags reuse that point until a release.
        if (!held.TryGetValue(go, out points))
        {
            Vector2 press = new Vector2(go.transform.position.x, go.transform.position.y);
            points = new Vector2[] { press, press };
            held[go] = points;
            PointerEventData down = new PointerEventData { position = press, pressPosition = press };
            foreach (IPointerDownHandler h in go.GetComponents<IPointerDownHandler>())
                h.OnPointerDown(down);
        }
        points[1] = points[0] + delta;
        PointerEventData drag = new PointerEventData { position = points[1], pressPosition = points[0] };
        foreach (IDragHandler h in go.GetComponents<IDragHandler>())
            h.OnDrag(drag);
    }

    static void Release(GameObject go)
    {
        Vector2[] points;
        if (!held.TryGetValue(go, out points))
            throw new Fail(go.name + " is not held (drag it first)");
        // The entry is removed before OnPointerUp runs, so even if an up handler throws, the next
        // drag starts a fresh press.
        held.Remove(go);
        // The up event carries the last dragged position, or the press point itself if no move
        // happened.
        PointerEventData up = new PointerEventData { position = points[1], pressPosition = points[0] };
        foreach (IPointerUpHandler h in go.GetComponents<IPointerUpHandler>())
            h.OnPointerUp(up);
    }

    // What a player would see, one item a line.
    static string Show()
    {
        List<string> lines = new List<string>();
        List<string> panels = new List<string>();
        // One copy of Host.Objects serves both passes below.
        List<GameObject> all = new List<GameObject>(Host.Objects);
        foreach (GameObject go in all)
        {
            if (!go.activeInHierarchy)
                continue;
            // Active objects whose names start with "panel", in any letter case, are gathered into
            // a single line that is inserted first in the report.
            if (go.name.StartsWith("panel", StringComparison.OrdinalIgnoreCase))
                panels.Add(go.name);
            Text text = go.GetComponent<Text>();
            if (text != null)
                lines.Add(go.name + ": \"" + (text.text ?? "").Replace("\n", " / ") + "\"");
            Slider slider = go.GetComponent<Slider>();
            if (slider != null)
                lines.Add(go.name + " = " + N(slider.value));
            Toggle toggle = go.GetComponent<Toggle>();
            if (toggle != null)
                lines.Add(go.name + " = " + (toggle.isOn ? "on" : "off"));
            // Menu components are reported from the same pass, so they appear among the text and
            // slider lines in object order.
            ShowHome(go, lines);
        }
        if (panels.Count > 0)
            lines.Insert(0, "panels: " + string.Join(" ", panels));
        foreach (string label in Host.Labels)
            lines.Add("label: " + label);

        if (Player.instance != null)
            lines.Add("Player " + V(Player.instance.transform.position) + " " + Name(typeof(StatePlayer), Utils.statePlayer)
                + (Player.instance.dtoPlayer != null ? " hp " + N(Player.instance.dtoPlayer.hpCurrent) + "/" + N(Player.instance.dtoPlayer.hpMax) : ""));
        int monsters = 0;
        foreach (GameObject go in all)
        {
            MonsterObject monster = go.GetComponent<MonsterObject>();
            // Only active monsters are counted, numbered from 1 in object order, so a monster's
            // number can change between shows as others appear or go.
            if (monster != null && go.activeInHierarchy)
                lines.Add("monster " + (++monsters) + " " + V(go.transform.position)
                    + (monster.monsterMove != null ? " " + Name(typeof(StateMonster), monster.monsterMove.stateMonster) : "")
                    + (monster.dtoMonster != null ? " hp " + N(monster.dtoMonster.hpCurrent) + "/" + N(monster.dtoMonster.hpMax) : ""));
            TowerObject tower = go.GetComponent<TowerObject>();
            // Towers and gifts are listed even when deactivated, marked "(gone)", unless their
            // parent is inactive, which keeps the templates under the inactive holder out of the
            // report.
            if (tower != null && !InPrefabs(go))
                lines.Add("tower " + go.name + (go.activeSelf ? "" : " (gone)") + " hp " + N(tower.HPCurrent) + "/" + N(tower.maxHP));
            GiftObject gift = go.GetComponent<GiftObject>();
            if (gift != null && !InPrefabs(go))
                lines.Add("gift " + go.name + (go.activeSelf ? " " + V(go.transform.position) : " (gone)"));
        }

        SoundControl sound = SoundControl.instance;
        if (sound != null)
            foreach (AudioSource source in new AudioSource[] { sound.audioMusic, sound.audioFX, sound.audioFootStep })
            {
                if (source == null)
                    continue;
                // A playing source shows its clip name, and every source shows its volume and the
                // clips logged in played.
                string state = source.isPlaying ? "playing " + (source.clip != null ? source.clip.name : "") : "stopped";
                lines.Add(source.name + " " + state + " vol " + N(source.volume)
                    + (source.played.Count > 0 ? ", played: " + string.Join(" ", source.played.ConvertAll(p => p.clip + " (vol " + N(p.volume) + ")")) : ""));
                // Clearing played after printing makes each show report only the plays since the
                // previous show.
                source.played.Clear();
            }
        // Each of these four lists reports only the entries added since the previous show; see
        // New.
        New(lines, "ads shown", GoogleMobileAds.Api.InterstitialAd.shown);
        New(lines, "play games", GooglePlayGames.PlayGamesPlatform.kept);
        New(lines, "shared", SocialConnector.shared);
        New(lines, "opened", Application.openedURLs);
        return string.Join("\n", lines);
    }

    // The menu's pictures: tabs, the turning model and its outfit, the spin icon and wheel.
    static void ShowHome(GameObject go, List<string> lines)
    {
        // Each check below stands alone, so one object carrying several of these components adds
        // several lines.
        Home_PanelCharacter character = go.GetComponent<Home_PanelCharacter>();
        if (character != null)
            lines.Add("tabs: imgView " + Sprite(character.imgView) + ", imgShop " + Sprite(character.imgShop)
                + ", modelView " + (character.modelView.activeSelf ? "on" : "off") + ", objShop " + (character.objShop.activeSelf ? "on" : "off"));
        if (go.GetComponent<PlayerAnimHome>() != null)
            lines.Add("model yaw " + N(go.transform.eulerAngles.y));
        ClotherPlayer clother = go.GetComponent<ClotherPlayer>();
        if (clother != null)
        {
            List<string> worn = new List<string>();
            // Parts are gathered from all three sets, skipping a null set, null or inactive parts
            // and any name already listed, so a part shared by two sets prints once.
            foreach (GameObject[] set in new GameObject[][] { clother.clother1, clother.clother2, clother.clother3 })
                foreach (GameObject part in set ?? new GameObject[0])
                    if (part != null && part.activeSelf && !worn.Contains(part.name))
                        worn.Add(part.name);
            lines.Add("outfit: " + string.Join(" ", worn));
        }
        if (go.GetComponent<ButtonSpinRotate>() != null)
            lines.Add("spin icon z " + N(go.transform.localEulerAngles.z));
        PanelSpin spin = go.GetComponent<PanelSpin>();
        if (spin != null)
            lines.Add("wheel z " + N(spin.rotateSpin.localEulerAngles.z) + (spin.buttonClose.activeSelf ? ", buttonClose shown" : ""));
    }

    // Prefabs wait under an inactive holder.
    static bool InPrefabs(GameObject go)
    {
        // True whenever the parent is inactive in the hierarchy, so any object inside a hidden
        // subtree counts, template or not; an object with no parent never does.
        return go.transform.parent != null && !go.transform.parent.gameObject.activeInHierarchy;
    }

    // Prints what a stand-in list gained since the last show.
    static void New(List<string> lines, string title, List<string> list)
    {
        int done;
        // Counts are keyed by the list object itself. Example: the last show saw 2 entries and now
        // there are 5, so entries 2 to 4 are printed joined by "; " and 5 is stored; if the list
        // has shrunk below the stored count, it all prints again from 0.
        if (!printed.TryGetValue(list, out done) || done > list.Count)
            done = 0;
        printed[list] = list.Count;
        if (list.Count > done)
            lines.Add(title + ": " + string.Join("; ", list.GetRange(done, list.Count - done)));
    }

    static string Sprite(Image image)
    {
        // Prints "-" when either the image or its sprite is missing.
        return image != null && image.sprite != null ? image.sprite.name : "-";
    }

    static string Name(Type states, int value)
    {
        // Enum.GetName returns null for a number with no named member, so such a state prints as
        // the bare number, for example "7".
        return Enum.GetName(states, value) ?? value.ToString();
    }

    static string N(float v)
    {
        // At most two decimals with trailing zeros dropped: 3.14159 prints "3.14", 1.5 prints
        // "1.5" and 100 prints "100".
        return v.ToString("0.##", CultureInfo.InvariantCulture);
    }

    static string V(Vector3 v)
    {
        return "(" + N(v.x) + ", " + N(v.y) + ", " + N(v.z) + ")";
    }
}
