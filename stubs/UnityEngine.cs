// A stand-in for the Unity engine written for this project, not Unity's code. It has only the members
// that the scripts under src/Assets call, plus Host, which does the host's part for the example and tests:
// frames, triggers, Invoke, scene loads and held keys. Nothing is drawn and no sound is played.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeField : Attribute { }

    public enum Space { World, Self }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 down => new Vector3(0, -1, 0);
        public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    // Only the angle about z, the one a 2D game turns by.
    public struct Quaternion
    {
        public float z;
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { z = z };
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
        /// <summary>
        /// Unity's float Range can return max; here NextDouble is always below 1, so max is never
        /// returned.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time;
    }

    public static class Input
    {
        public static bool GetKey(string name) => Host.Keys.Contains(name);

        /// <summary>
        /// Unity smooths keyboard axes toward their target over time; this stub jumps straight to
        /// -1, 0 or 1, and opposite keys held together cancel to 0.
        /// </summary>
        public static float GetAxis(string axis)
        {
            bool minus = axis == "Horizontal" ? GetKey("left") || GetKey("a") : GetKey("down") || GetKey("s");
            bool plus = axis == "Horizontal" ? GetKey("right") || GetKey("d") : GetKey("up") || GetKey("w");
            return (plus ? 1 : 0) - (minus ? 1 : 0);
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static void Quit() => Host.Quitting = true;
    }

    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Copy(original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Host.Add(copy);
            return copy;
        }

        static GameObject Copy(GameObject original)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.transform.position = original.transform.position;
            copy.transform.rotation = original.transform.rotation;
            foreach (Component part in original.components)
            {
                // The clone copies every field, started included, so a copy of a behaviour that
                // has already started never gets Start here, whereas Unity starts each
                // instantiated copy on its own.
                var clone = (Component)part.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            foreach (Transform child in original.transform.children)
            {
                Copy(child.gameObject).transform.SetParent(copy.transform);
            }
            return copy;
        }

        public static void Destroy(GameObject obj)
        {
            Host.Destroyed.Add(obj);
            foreach (Transform child in obj.transform.children) Destroy(child.gameObject);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        // Unity's takes component types; this stand-in takes the components themselves, with their fields set.
        public GameObject(string name, params Component[] parts)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            foreach (Component part in parts)
            {
                part.gameObject = this;
                components.Add(part);
            }
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => Host.Objects.Find(o => o.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// Unity detaches the child from its old parent and moves children along with their parent;
        /// here the child is only appended to the new list, and every position stays a world
        /// position that the parent's moves never change.
        /// </summary>
        public void SetParent(Transform parent) => parent.children.Add(this);

        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));

        public void Translate(Vector3 translation, Space relativeTo = Space.Self)
        {
            if (relativeTo == Space.Self)
            {
                double angle = rotation.z * Math.PI / 180;
                translation = new Vector3((float)(translation.x * Math.Cos(angle) - translation.y * Math.Sin(angle)),
                    (float)(translation.x * Math.Sin(angle) + translation.y * Math.Cos(angle)), translation.z);
            }
            position = position + translation;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time) => Host.Invokes.Add((this, methodName, Time.time + time));
    }

    public class SpriteRenderer : Behaviour { }

    public class Collider2D : Behaviour
    {
        public float radius = 0.5f;
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        float playingUntil;

        public bool isPlaying => Time.time < playingUntil;

        public void PlayOneShot(AudioClip clip, float volumeScale) => playingUntil = Math.Max(playingUntil, Time.time + clip.length);
    }

    // The host's part: the running scene and its frames, as the Unity player does it.
    public static class Host
    {
        public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
        public static readonly HashSet<string> Keys = new HashSet<string>();
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static int Scene = -1;
        public static bool Quitting;
        internal static readonly HashSet<GameObject> Destroyed = new HashSet<GameObject>();
        internal static readonly List<(MonoBehaviour behaviour, string method, float time)> Invokes = new List<(MonoBehaviour, string, float)>();
        internal static int? SceneToLoad;
        static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        public static void Add(GameObject obj)
        {
            Objects.Add(obj);
            foreach (Transform child in obj.transform.children) Add(child.gameObject);
        }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            List<GameObject> live = Objects.ToList();
            List<MonoBehaviour> behaviours = live.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
            foreach (MonoBehaviour b in behaviours.Where(b => !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            // Unity runs FixedUpdate on a fixed step, zero or more times a frame, and needs a
            // Rigidbody2D for triggers; this stub calls it once per frame and treats every pair of
            // Collider2D objects as circles that trigger on first overlap.
            foreach (MonoBehaviour b in behaviours) Send(b, "FixedUpdate");
            List<Collider2D> colliders = live.Select(o => o.GetComponent<Collider2D>()).Where(c => c != null).ToList();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    float dx = a.transform.position.x - b.transform.position.x, dy = a.transform.position.y - b.transform.position.y;
                    if (dx * dx + dy * dy >= (a.radius + b.radius) * (a.radius + b.radius)) touching.Remove((a, b));
                    else if (touching.Add((a, b)))
                    {
                        Trigger(a.gameObject, b);
                        Trigger(b.gameObject, a);
                    }
                }
            }
            foreach (MonoBehaviour b in behaviours) Send(b, "Update");
            foreach (var call in Invokes.Where(c => c.time <= Time.time).ToList())
            {
                Invokes.Remove(call);
                Send(call.behaviour, call.method);
            }
            EndFrame();
        }

        // The end of a frame, also after a button of the menu is pressed: destroyed objects leave, a requested scene loads.
        public static void EndFrame()
        {
            Objects.RemoveAll(Destroyed.Contains);
            Invokes.RemoveAll(c => Destroyed.Contains(c.behaviour.gameObject));
            touching.RemoveWhere(p => Destroyed.Contains(p.Item1.gameObject) || Destroyed.Contains(p.Item2.gameObject));
            Destroyed.Clear();
            if (SceneToLoad is int index)
            {
                SceneToLoad = null;
                Load(index);
            }
        }

        public static void Load(int index)
        {
            Objects.Clear();
            Invokes.Clear();
            touching.Clear();
            Scene = index;
            Scenes[index]();
        }

        static void Trigger(GameObject obj, Collider2D other)
        {
            foreach (MonoBehaviour b in obj.components.OfType<MonoBehaviour>()) Send(b, "OnTriggerEnter2D", other);
        }

        static void Send(MonoBehaviour b, string method, params object[] args) =>
            b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Host.SceneToLoad = sceneBuildIndex;
    }
}
