// The start's scene kit: registers the two scenes and makes the named objects that their builders wire.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        Host.RegisterScene("GameHome", HomeScene.Build);
        Host.RegisterScene("GamePlay", PlayScene.Build);
    }
}

static class Kit
{
    public static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
            go.transform.SetParent(parent, false);
        go.SetActive(active);
        return go;
    }

    // An object named after its script's class (or the given name) holding that script.
    public static T Add<T>(Transform parent = null, string name = null, bool active = true) where T : Component
    {
        return Obj(name ?? typeof(T).Name, parent, active).AddComponent<T>();
    }

    public static Text Text(string name, Transform parent, string text = "")
    {
        Text t = Add<Text>(parent, name);
        t.text = text;
        return t;
    }

    // A UI button whose click calls the given method, as the scene's On Click list does.
    public static GameObject Button(string name, Transform parent, System.Action click, bool active = true)
    {
        GameObject go = Obj(name, parent, active);
        go.AddComponent<Button>().onClick.AddListener(click);
        return go;
    }

    // One button for each method, named after it.
    public static void Buttons(Transform parent, params System.Action[] clicks)
    {
        foreach (System.Action click in clicks)
            Button(click.Method.Name, parent, click);
    }

    public static Sprite Sprite(string name)
    {
        return new Sprite { name = name };
    }

    public static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }

    public static SphereCollider Sphere(GameObject go, float radius, bool trigger)
    {
        SphereCollider c = go.AddComponent<SphereCollider>();
        c.radius = radius;
        c.isTrigger = trigger;
        return c;
    }
}
