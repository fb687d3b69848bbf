// Stand-in for the Unity engine (UnityEngine and UnityEngine.UI): only the members that src/ calls,
// following Unity's rules (active objects, Awake on AddComponent, Start before the first Update,
// Invoke and coroutines on scaled time, destroyed objects read as null). Nothing is drawn or heard:
// a call that asks for a sound or an animation keeps what was asked. Engine.Frame runs one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed, bNull = ReferenceEquals(b, null) || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object o) { return o is Object other && this == other; }
        public override int GetHashCode() { return base.GetHashCode(); }

        // Copies a GameObject with its children and components; references into the original's
        // hierarchy point into the copy's. The copy is active.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            // Only a GameObject can be copied here, because the cast fails for anything else;
            // Unity's Instantiate also copies a lone component.
            GameObject copy = Copy((GameObject)original, null, map);
            foreach (MonoBehaviour c in map.Values.OfType<MonoBehaviour>())
                for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object v = f.GetValue(c);
                        if (v is Object o && map.ContainsKey(o)) f.SetValue(c, map[o]);
                        else if (v is Object[] a)
                        {
                            var b = (Object[])a.Clone();
                            for (int i = 0; i < b.Length; i++) if (b[i] is Object e && map.ContainsKey(e)) b[i] = map[e];
                            f.SetValue(c, b);
                        }
                    }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            // Unity keeps the original's active state instead, so an inactive original gives an
            // inactive copy there.
            copy.SetActive(true);
            return copy;
        }

        static GameObject Copy(GameObject g, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(g.name) { tag = g.tag, activeSelf = g.activeSelf };
            map[g] = copy;
            map[g.transform] = copy.transform;
            copy.transform.parent = parent;
            copy.transform.position = g.transform.position;
            copy.transform.rotation = g.transform.rotation;
            foreach (Component c in g.components)
            {
                // MemberwiseClone copies every field, private ones included; Unity's Instantiate
                // copies only serialized fields.
                var cc = (Component)c.MemberwiseClone();
                cc.gameObject = copy;
                if (cc is MonoBehaviour m) m.awoken = m.started = false;
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in g.transform.children.ToList()) Copy(child.gameObject, copy.transform, map);
            return copy;
        }

        public static void Destroy(Object obj)
        {
            if (obj is GameObject g)
            {
                foreach (Transform child in g.transform.children.ToList()) Destroy(child.gameObject);
                g.transform.parent = null;
                g.components.ForEach(c => c.destroyed = true);
                GameObject.all.Remove(g);
            }
            else if (obj is Component c) c.gameObject.components.Remove(c);
            // Destruction takes effect at once here, and no OnDestroy is called; Unity destroys at
            // the end of the frame and calls OnDestroy.
            obj.destroyed = true;
        }

        public static Object FindObjectOfType(Type type)
        {
            return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            all.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value) Wake();
        }

        internal void Wake()
        {
            if (!activeInHierarchy) return;
            foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToList())
                if (!m.awoken)
                {
                    m.awoken = true;
                    m.Call("Awake");
                }
            foreach (Transform child in transform.children.ToList()) child.gameObject.Wake();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            Wake();
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default(T);
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
                if (found == null) found = child.gameObject.GetComponentInChildren<T>();
            return found;
        }

        public void SendMessage(string methodName)
        {
            bool received = false;
            foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToList()) received |= m.Call(methodName);
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name) { return all.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
        public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
        /// <summary>
        /// A tag that was never defined gives an empty array here, where Unity throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) { return all.Where(g => g.tag == tag && g.activeInHierarchy).ToArray(); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        /// <summary>
        /// The position is not tied to the parent: moving a parent leaves its children in place,
        /// unlike Unity, where children move with it.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        // Finds the method as Unity does, private ones of base classes too, and calls it.
        internal bool Call(string methodName)
        {
            MethodInfo method = null;
            for (Type t = GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                method = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            method?.Invoke(this, null);
            return method != null;
        }

        public static void print(object message) { Debug.Log(message); }

        public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Due { owner = this, method = methodName, at = Engine.now + time }); }

        public void StartCoroutine(IEnumerator routine)
        {
            // The coroutine starts even on an inactive object and runs its first step; Unity
            // refuses to start it and logs an error.
            Engine.Step(new Engine.Due { owner = this, routine = routine, at = Engine.now });
        }

        public void StopCoroutine(IEnumerator routine) { Engine.routines.RemoveAll(d => d.routine == routine); }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // The engine's player loop, which the example and the tests drive.
    public static class Engine
    {
        internal class Due { public MonoBehaviour owner; public string method; public IEnumerator routine; public float at; }
        internal static readonly List<Due> invokes = new List<Due>(), routines = new List<Due>();
        internal static float now;

        // Runs one frame of the given length: Start, Update, then due Invokes and coroutines.
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Func<MonoBehaviour, bool> live = m => !m.destroyed && m.enabled && m.gameObject.activeInHierarchy;
            var behaviours = GameObject.all.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour m in behaviours)
                if (live(m) && !m.started)
                {
                    m.started = true;
                    m.Call("Start");
                }
            foreach (MonoBehaviour m in behaviours) if (live(m) && m.started) m.Call("Update");
            now += Time.deltaTime;
            foreach (Due d in invokes.ToList()) if (d.at <= now && invokes.Remove(d) && !d.owner.destroyed) d.owner.Call(d.method);
            routines.RemoveAll(d => d.owner.destroyed || !d.owner.gameObject.activeInHierarchy);
            foreach (Due d in routines.ToList()) if (d.at <= now && routines.Remove(d)) Step(d);
        }

        internal static void Step(Due d)
        {
            if (!d.routine.MoveNext()) return;
            d.at = now + ((d.routine.Current as WaitForSeconds)?.seconds ?? 0);
            routines.Add(d);
        }

        internal static void Clear()
        {
            foreach (GameObject g in GameObject.all.ToList()) if (g.transform.parent == null) Object.Destroy(g);
            invokes.Clear();
            routines.Clear();
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
    }

    // Kept as its Euler angles: nothing here turns a vector.
    public struct Quaternion
    {
        public float x, y, z;
        public static Quaternion identity { get { return new Quaternion(); } }
        /// <summary>
        /// In Unity, x, y and z are quaternion components alongside a w, so Euler(0, 0, 90).z is
        /// not 90 there.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z) { return new Quaternion { x = x, y = y, z = z }; }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        static T Get<T>(string key, T defaultValue) { return prefs.TryGetValue(key, out object v) && v is T t ? t : defaultValue; }
        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static void SetFloat(string key, float value) { prefs[key] = value; }
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static void DeleteAll() { prefs.Clear(); }
    }

    public static class Application
    {
        public static int loadedLevel { get; private set; }

        // Ends the current scene's objects; the caller builds the level's scene.
        public static void LoadLevel(int index)
        {
            Engine.Clear();
            loadedLevel = index;
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip lastPlayed;
        public void PlayOneShot(AudioClip clip) { lastPlayed = clip; }
    }

    public class Animator : Behaviour
    {
        public string lastTrigger;
        public void SetTrigger(string trigger) { lastTrigger = trigger; }
    }

    public class Collider : Behaviour { }

    public class NavMeshObstacle : Behaviour
    {
        public bool carving;
        public float carvingTimeToStationary;
    }

    public class Material : Object { }

    public class HideInInspector : Attribute { }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        /// <summary>
        /// Starts at 0 and takes any value here; Unity's Image starts at 1 and clamps the value to
        /// 0 to 1.
        /// </summary>
        public float fillAmount;
    }
}
