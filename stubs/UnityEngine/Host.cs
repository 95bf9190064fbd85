// Stand-in for the Unity engine's player loop (not Unity API): the one entry through which a host,
// the example or a test, registers scene builders, feeds input and steps frames.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public static readonly Dictionary<string, System.Action> scenes = new Dictionary<string, System.Action>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static string scene;
        public const float loadTime = 0.25f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<Object, float> doomed = new Dictionary<Object, float>();
        static readonly Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo>();
        static int frame;
        static bool building;
        static string loading;
        static float loadLeft;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float at;
            public int frame;
        }

        public static void Reset()
        {
            Clear();
            axes.Clear();
            keys.Clear();
            PlayerPrefs.values.Clear();
            Time.time = 0;
            Time.timeScale = 1;
            scene = loading = null;
            UnityEngine.Advertisements.Advertisement.ready = true;
            UnityEngine.Advertisements.Advertisement.result = UnityEngine.Advertisements.ShowResult.Finished;
            I2.Loc.LocalizationManager.CurrentLanguage = "English";
        }

        public static void LoadScene(string name)
        {
            if (!scenes.TryGetValue(name, out var build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            Clear();
            scene = name;
            building = true;
            build();
            building = false;
            WakeAll();
        }

        public static void Step(float deltaTime = 0.02f)
        {
            frame++;
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            WakeAll();
            foreach (var b in Behaviours())
                if (!b.started && Runs(b))
                {
                    b.started = true;
                    Call(b, "Start");
                }
            foreach (var b in Behaviours())
                if (b.started && Runs(b))
                    Call(b, "Update");
            foreach (var r in routines.ToList())
                if (r.frame < frame && Time.time >= r.at)
                {
                    routines.Remove(r);
                    if (r.owner != null && r.owner.gameObject.activeInHierarchy)
                        Resume(r);
                }
            foreach (var d in doomed.Where(d => d.Value <= Time.time).ToList())
            {
                doomed.Remove(d.Key);
                Kill(d.Key);
            }
            keys.Clear();
            // Scene loads wait a fixed Host.loadTime counted in unscaled step lengths, unlike
            // Unity, where the wait depends on the load. With 0.02 steps, the scene is built at
            // the end of the 13th Step that counts it down.
            if (loading != null && (loadLeft -= deltaTime) <= 0)
            {
                var name = loading;
                loading = null;
                LoadScene(name);
            }
        }

        public static void Run(float seconds, float deltaTime = 0.02f)
        {
            for (float t = 0; t < seconds - deltaTime / 2; t += deltaTime)
                Step(deltaTime);
        }

        internal static void Load(string name)
        {
            loading = name;
            loadLeft = loadTime;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine) =>
            Resume(new Routine { owner = owner, body = routine });

        static void Resume(Routine r)
        {
            if (!r.body.MoveNext())
                return;
            // Only WaitForSeconds delays a routine, in scaled time; any other yielded value
            // resumes it on the next Step, unlike Unity's other yield instructions.
            r.at = Time.time + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
            r.frame = frame;
            routines.Add(r);
        }

        internal static void Destroy(Object obj, float t)
        {
            float at = Time.time + t;
            if (!doomed.TryGetValue(obj, out var earlier) || at < earlier)
                doomed[obj] = at;
        }

        /// <summary>
        /// No OnDisable or OnDestroy is sent here, unlike Unity.
        /// </summary>
        static void Kill(Object obj)
        {
            if (obj is GameObject go)
            {
                foreach (var child in go.transform.children.ToList())
                    Kill(child.gameObject);
                foreach (var c in go.components)
                    c.destroyed = true;
                go.transform.parent = null;
                objects.Remove(go);
            }
            else if (obj is Component c)
                c.gameObject.components.Remove(c);
            obj.destroyed = true;
        }

        static void Clear()
        {
            foreach (var go in objects.ToList())
                Kill(go);
            routines.Clear();
            doomed.Clear();
        }

        internal static void Activated(GameObject go)
        {
            if (building || !go.activeInHierarchy)
                return;
            foreach (var c in go.components.ToList())
                Wake(c);
            foreach (var child in go.transform.children.ToList())
                if (child.gameObject.activeSelf)
                    Activated(child.gameObject);
        }

        static void WakeAll()
        {
            foreach (var c in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).ToList())
                if (!c.awoken)
                    Wake(c);
        }

        static void Wake(Component c)
        {
            if (!c.awoken)
            {
                c.awoken = true;
                Call(c, "Awake");
            }
            if (c is Behaviour b && b.enabled)
                Call(c, "OnEnable");
        }

        static List<Behaviour> Behaviours() => objects.SelectMany(o => o.components).OfType<Behaviour>().ToList();

        static bool Runs(Behaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

        static void Call(Component c, string name)
        {
            var key = (c.GetType(), name);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
            try
            {
                // A message declared to return IEnumerator, such as a coroutine Start, gives back
                // an iterator that is dropped unrun, where Unity would start it as a coroutine.
                method?.Invoke(c, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException.GetType().Name + " in " + c.GetType().Name + "." + name + ": " + e.InnerException.Message);
            }
        }
    }
}
