// Stand-in for Unity's built-in components (headless, no renderer): colliders, NavMeshAgent, Animator, audio, camera, sprites.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 center;

        Vector3 Center => transform.TransformPoint(center);

        internal static bool Overlap(Collider a, Collider b)
        {
            if (a is BoxCollider && !(b is BoxCollider))
                return Overlap(b, a);
            Vector3 ca = a.Center, cb = b.Center;
            if (a is SphereCollider sa)
            {
                float ra = sa.WorldRadius;
                if (b is SphereCollider sb)
                    return (ca - cb).sqrMagnitude <= (ra + sb.WorldRadius) * (ra + sb.WorldRadius);
                Vector3 h = ((BoxCollider)b).Half;
                Vector3 nearest = new Vector3(Mathf.Clamp(ca.x, cb.x - h.x, cb.x + h.x), Mathf.Clamp(ca.y, cb.y - h.y, cb.y + h.y), Mathf.Clamp(ca.z, cb.z - h.z, cb.z + h.z));
                return (ca - nearest).sqrMagnitude <= ra * ra;
            }
            Vector3 ha = ((BoxCollider)a).Half, hb = ((BoxCollider)b).Half;
            return Mathf.Abs(ca.x - cb.x) <= ha.x + hb.x && Mathf.Abs(ca.y - cb.y) <= ha.y + hb.y && Mathf.Abs(ca.z - cb.z) <= ha.z + hb.z;
        }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal float WorldRadius => radius * Mathf.Max(Mathf.Abs(transform.lossyScale.x), Mathf.Max(Mathf.Abs(transform.lossyScale.y), Mathf.Abs(transform.lossyScale.z)));
    }

    // Aligned with the world axes.
    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        internal Vector3 Half => Vector3.Scale(size, transform.lossyScale) * 0.5f;
    }

    public class Rigidbody : Component { }

    // Moves its object straight toward the destination at speed, facing its way.
    public class NavMeshAgent : Behaviour
    {
        /// <summary>
        /// In this stub acceleration is never read, so the agent moves at full speed from its first
        /// tick, unlike Unity's agent, which speeds up gradually.
        /// </summary>
        public float speed = 3.5f, acceleration = 8f, stoppingDistance;
        public bool isStopped;
        public Vector3 destination { get; private set; }
        bool hasPath;

        /// <summary>
        /// This stub always returns true, even for a target that lies off any NavMesh, where
        /// Unity's agent returns false.
        /// </summary>
        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasPath = true;
            return true;
        }

        public void Stop() => isStopped = true;
        public void Resume() => isStopped = false;

        internal override void EngineTick(float dt)
        {
            Vector3 way = destination - transform.position;
            if (!hasPath || isStopped || way.magnitude <= Mathf.Max(stoppingDistance, 1e-4f))
                return;
            transform.position = Vector3.MoveTowards(transform.position, destination, speed * dt);
            way.y = 0f;
            if (way.sqrMagnitude > 1e-6f)
                transform.rotation = Quaternion.LookRotation(way);
        }
    }

    // Clips registered by the scene: one named after a state plays on Play(name), one named "param=value" when that
    // parameter is set to that value, the default one each time the object is enabled; at its end (each loop, for a looping
    // clip) the clip's event
    // function is sent to the object, as Unity's animation events are.
    public class Animator : Behaviour
    {
        readonly Dictionary<string, Tuple<float, string, bool>> clips = new Dictionary<string, Tuple<float, string, bool>>();
        string defaultClip;
        float elapsed;
        string playing;

        public void AddClip(string name, float length, string eventFunction = null, bool isDefault = false, bool loop = false)
        {
            clips[name] = Tuple.Create(length, eventFunction, loop);
            if (isDefault)
                defaultClip = name;
        }

        public void Play(string stateName) => Play(stateName, 0, 0f);

        public void Play(string stateName, int layer, float normalizedTime)
        {
            if (!clips.TryGetValue(stateName, out Tuple<float, string, bool> clip))
                return;
            playing = stateName;
            elapsed = normalizedTime * clip.Item1;
        }

        void SetParameter(string name, object value)
        {
            Play(name + "=" + Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        public void SetBool(string name, bool value) => SetParameter(name, value);
        public void SetInteger(string name, int value) => SetParameter(name, value);
        public void SetFloat(string name, float value) => SetParameter(name, value);

        internal override void EngineEnable()
        {
            playing = null;
            if (defaultClip != null)
                Play(defaultClip);
        }

        internal override void EngineTick(float dt)
        {
            if (playing == null)
                return;
            elapsed += dt;
            Tuple<float, string, bool> clip = clips[playing];
            if (elapsed < clip.Item1)
                return;
            elapsed -= clip.Item1;
            if (!clip.Item3)
                playing = null;
            if (clip.Item2 != null)
                gameObject.SendMessage(clip.Item2);
        }
    }

    // Legacy animation: nothing to draw, so a cross-fade changes nothing.
    public class Animation : Behaviour
    {
        public void CrossFade(string animation) { }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        public bool isPlaying { get; private set; }
        // Each clip played and the volume it played at.
        public readonly List<(string clip, float volume)> played = new List<(string clip, float volume)>();

        public void Play()
        {
            isPlaying = clip != null;
            if (clip != null)
                played.Add((clip.name, volume));
        }

        public void Stop() => isPlaying = false;

        public void PlayOneShot(AudioClip shot, float volumeScale = 1f)
        {
            if (shot != null)
                played.Add((shot.name, volume * volumeScale));
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }
}
