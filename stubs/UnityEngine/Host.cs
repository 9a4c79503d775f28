// Stand-in only (no Unity equivalent): the player loop that Unity runs around the scripts, driven by the start and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameTime = 1f / 30f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<Tuple<Object, float>> destroyQueue = new List<Tuple<Object, float>>();
        static readonly HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
        static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
        static bool building;
        static string pendingLoad;
        internal static int frameCount, endPhases;

        public static readonly List<string> Labels = new List<string>();
        public static readonly List<string> Errors = new List<string>();
        public static IEnumerable<GameObject> Objects => objects.Where(g => !g.destroyed).ToArray();

        public static void RegisterScene(string name, Action build) => scenes[name] = build;

        public static void LoadScene(string name)
        {
            foreach (GameObject go in objects.Where(g => g.transform.parentT == null && !g.dontDestroy).ToArray())
                DestroyNow(go);
            Application.loadedLevelName = name;
            int first = objects.Count;
            building = true;
            try
            {
                scenes[name]();
            }
            finally
            {
                building = false;
            }
            foreach (GameObject go in objects.Skip(first).ToArray())
                foreach (Behaviour b in go.components.OfType<Behaviour>().ToArray())
                    Refresh(b);
        }

        internal static void LoadLevel(string name) => pendingLoad = name;

        public static void Wait(float seconds)
        {
            for (float t = 0f; t < seconds - 1e-4f; t += FrameTime)
                Frame();
        }

        public static void Frame(float dt = FrameTime)
        {
            frameCount++;
            Time.unscaledDeltaTime = dt;
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;

            for (int pass = 0; pass < 10; pass++)
            {
                MonoBehaviour[] starting = Scripts().Where(m => m.live && !m.started).ToArray();
                if (starting.Length == 0)
                    break;
                foreach (MonoBehaviour m in starting.Where(m => m.live && !m.started))
                {
                    m.started = true;
                    Call(m, "Start");
                }
            }
            // This loop sends no FixedUpdate or LateUpdate, whereas Unity calls FixedUpdate on its
            // fixed physics step and LateUpdate after every Update.
            Physics();
            foreach (MonoBehaviour m in Scripts().Where(m => m.started))
                if (m.live)
                    Call(m, "Update");
            foreach (Coroutine c in coroutines.ToArray())
                if (!c.done && c.frame < frameCount && !(c.waitFor is WaitForEndOfFrame) && Ready(c))
                    Step(c);
            foreach (MonoBehaviour m in Scripts())
                foreach (Invocation i in m.invokes.Where(i => i.due <= Time.time).ToArray())
                {
                    if (i.repeat > 0f)
                        i.due += i.repeat;
                    else
                        m.invokes.Remove(i);
                    Call(m, i.method);
                }
            foreach (Behaviour b in Components().OfType<Behaviour>().Where(b => b.live && !(b is MonoBehaviour)))
                b.EngineTick(Time.deltaTime);
            Labels.Clear();
            foreach (MonoBehaviour m in Scripts().Where(m => m.live))
                Call(m, "OnGUI");
            endPhases++;
            foreach (Coroutine c in coroutines.ToArray())
                if (!c.done && c.waitFor is WaitForEndOfFrame && c.endPhase < endPhases)
                    Step(c);
            coroutines.RemoveAll(c => c.done);
            if (pendingLoad != null)
            {
                string scene = pendingLoad;
                pendingLoad = null;
                LoadScene(scene);
            }
            foreach (Tuple<Object, float> d in destroyQueue.Where(d => d.Item2 <= Time.time).ToArray())
            {
                destroyQueue.Remove(d);
                DestroyNow(d.Item1);
            }
        }

        public static void Reset()
        {
            foreach (GameObject go in objects.Where(g => g.transform.parentT == null).ToArray())
                DestroyNow(go);
            objects.Clear();
            coroutines.Clear();
            scenes.Clear();
            destroyQueue.Clear();
            touching.Clear();
            Labels.Clear();
            Errors.Clear();
            pendingLoad = null;
            Time.timeScale = 1f;
            Time.time = 0f;
            Input.Release();
            Application.loadedLevelName = "";
            Application.openedURLs.Clear();
        }

        static IEnumerable<Component> Components() => objects.ToArray().SelectMany(g => g.components.ToArray()).Where(c => !c.destroyed);
        static IEnumerable<MonoBehaviour> Scripts() => Components().OfType<MonoBehaviour>();

        internal static IEnumerable<GameObject> Subtree(GameObject go) => new[] { go }.Concat(go.transform.children.ToArray().SelectMany(c => Subtree(c.gameObject)));

        internal static GameObject Root(Object obj) => (obj is Component c ? c.gameObject : (GameObject)obj).transform.root.gameObject;

        // Awake, OnEnable and OnDisable as Unity calls them, from the object's active state and the behaviour's enabled flag.
        internal static void Refresh(Behaviour b)
        {
            if (building || b.destroyed)
                return;
            bool active = b.gameObject.activeInHierarchy;
            if (active && !b.awoken)
            {
                b.awoken = true;
                if (b is MonoBehaviour m)
                    Call(m, "Awake");
            }
            bool live = active && b.enabled && !b.destroyed;
            if (live == b.live)
                return;
            b.live = live;
            if (live)
            {
                b.EngineEnable();
                if (b is MonoBehaviour m)
                    Call(m, "OnEnable");
            }
            else if (b is MonoBehaviour m)
                Call(m, "OnDisable");
        }

        internal static void ActivationChanged(GameObject go)
        {
            foreach (GameObject g in Subtree(go).Where(g => g.activeSelfFlag || g == go))
            {
                if (!g.activeInHierarchy)
                    foreach (Coroutine c in coroutines.Where(c => c.owner.gameObject == g))
                        c.done = true;
                foreach (Behaviour b in g.components.OfType<Behaviour>().ToArray())
                    Refresh(b);
            }
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj is null)
                return;
            destroyQueue.Add(Tuple.Create(obj, Time.time + t));
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
                return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray())
                    DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToArray())
                    DestroyNow(c);
                go.transform.parentT?.children.Remove(go.transform);
                go.destroyed = true;
                objects.Remove(go);
                return;
            }
            Component comp = (Component)obj;
            if (comp is MonoBehaviour m)
            {
                if (m.live)
                    Call(m, "OnDisable");
                m.live = false;
                if (m.awoken)
                    Call(m, "OnDestroy");
                m.invokes.Clear();
                foreach (Coroutine c in coroutines.Where(c => c.owner == m))
                    c.done = true;
            }
            comp.destroyed = true;
            if (!(comp is Transform))
                comp.gameObject.components.Remove(comp);
        }

        // Calls a script's method by name, public or not, as Unity's messages and animation events do.
        internal static void Call(MonoBehaviour m, string name, object arg = null)
        {
            Tuple<Type, string> key = Tuple.Create(m.GetType(), name);
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                for (Type t = m.GetType(); t != null && method == null; t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(mi => mi.Name == name && mi.GetParameters().Length <= 1);
                methods[key] = method;
            }
            if (method == null)
                return;
            try
            {
                method.Invoke(m, method.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(m.GetType().Name + "." + name + ": " + e.InnerException);
                Errors.Add(m.GetType().Name + "." + name + ": " + e.InnerException.Message);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { routine = routine, owner = owner };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static bool Ready(Coroutine c)
        {
            switch (c.waitFor)
            {
                case WaitForSeconds _:
                    return Time.time >= c.waitUntil - 1e-4f;
                // In this stub any other yielded value, including a nested coroutine, resumes on
                // the next frame, whereas Unity waits until a nested coroutine has finished.
                default:
                    return true;
            }
        }

        static void Step(Coroutine c)
        {
            bool more;
            try
            {
                more = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(c.owner.GetType().Name + " coroutine: " + e);
                Errors.Add(c.owner.GetType().Name + " coroutine: " + e.Message);
                more = false;
            }
            if (!more)
            {
                c.done = true;
                return;
            }
            c.waitFor = c.routine.Current;
            c.frame = frameCount;
            c.endPhase = endPhases;
            if (c.waitFor is WaitForSeconds w)
                c.waitUntil = Time.time + w.seconds;
        }

        // Trigger overlaps: OnTriggerEnter goes to both objects when two colliders start to touch and one is a trigger.
        static void Physics()
        {
            Collider[] all = Components().OfType<Collider>().Where(c => c.enabled && c.gameObject.activeInHierarchy).ToArray();
            HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                {
                    Collider a = all[i], b = all[j];
                    // This stub needs no Rigidbody for a trigger pair, whereas Unity reports
                    // triggers only when one of the two objects has a Rigidbody. OnTriggerStay and
                    // OnTriggerExit are never sent here.
                    if ((!a.isTrigger && !b.isTrigger) || a.gameObject == b.gameObject || !Collider.Overlap(a, b))
                        continue;
                    Tuple<Collider, Collider> pair = Tuple.Create(a, b);
                    now.Add(pair);
                    if (touching.Contains(pair))
                        continue;
                    foreach (MonoBehaviour m in a.gameObject.GetComponents<MonoBehaviour>())
                        Call(m, "OnTriggerEnter", b);
                    foreach (MonoBehaviour m in b.gameObject.GetComponents<MonoBehaviour>())
                        Call(m, "OnTriggerEnter", a);
                }
            touching.Clear();
            touching.UnionWith(now);
        }

        // Instantiate: clones the hierarchy, copies serialized fields and points references inside it at the clones.
        internal static Object Clone(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original is Component oc ? oc.gameObject : (GameObject)original;
            Dictionary<object, object> map = new Dictionary<object, object>();
            GameObject copy = CloneObject(source, map);
            copy.name = source.name + "(Clone)";
            copy.transform.localPosition = position;
            copy.transform.localRotation = rotation;
            foreach (KeyValuePair<object, object> pair in map.ToArray())
                if (pair.Key is Component c && !(c is Transform))
                    CopyFields(c, pair.Value, map);
            if (copy.activeInHierarchy)
                ActivationChanged(copy);
            return (Object)map[original];
        }

        static GameObject CloneObject(GameObject source, Dictionary<object, object> map)
        {
            GameObject copy = new GameObject(source.name) { tag = source.tag, activeSelfFlag = source.activeSelfFlag };
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components.Skip(1))
            {
                Component cc = copy.Attach((Component)Activator.CreateInstance(c.GetType(), true));
                if (c is Behaviour b)
                    ((Behaviour)cc).enabledFlag = b.enabled;
                map[c] = cc;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject cg = CloneObject(child.gameObject, map);
                cg.transform.parentT = copy.transform;
                copy.transform.children.Add(cg.transform);
            }
            return copy;
        }

        static readonly Assembly engine = typeof(Host).Assembly;

        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((t.Assembly == engine || f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)))
                        f.SetValue(to, CopyValue(f.GetValue(from), map));
        }

        static object CopyValue(object value, Dictionary<object, object> map)
        {
            switch (value)
            {
                case null:
                    return null;
                case Object o:
                    return map.TryGetValue(o, out object mapped) ? mapped : o;
                case string _:
                case Delegate _:
                    return value;
                case Array a:
                    Array arr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++)
                        arr.SetValue(CopyValue(a.GetValue(i), map), i);
                    return arr;
            }
            Type type = value.GetType();
            // In this stub, an object whose type is neither [Serializable] nor an engine type is
            // shared with the original rather than copied. Unity does not serialize such a field,
            // so in Unity the clone keeps the value from its own field initializer.
            if (type.IsValueType || !(type.IsDefined(typeof(SerializableAttribute)) || type.Assembly == engine))
                return value;
            object copy = Activator.CreateInstance(type, true);
            CopyFields(value, copy, map);
            return copy;
        }
    }
}
