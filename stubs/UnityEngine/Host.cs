// Stand-in for the Unity engine: the host's side. The program that plays Unity's part registers
// assets, sets the scene builder and runs frames of a fixed step; tests reset everything.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        public const float Step = 0.02f;

        public static Action<string> SceneBuilder;

        internal static List<GameObject> objects = new List<GameObject>();
        internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();
        internal static string activeScene = "", nextScene;
        static List<Object> pending = new List<Object>();
        static int frame, building;

        public static bool Editor
        {
            get { return Application.isEditor; }
            set { Application.isEditor = value; }
        }

        public static void RegisterAsset(string path, Object asset)
        {
            assets[path] = asset;
            if (asset is GameObject prefab)
            {
                MarkAsset(prefab);
            }
        }

        static void MarkAsset(GameObject go)
        {
            go.asset = true;
            objects.Remove(go);
            foreach (Transform child in go.transform.children)
            {
                MarkAsset(child.gameObject);
            }
        }

        /// <summary>Objects made inside build are awoken once it returns, as a loaded scene's are.</summary>
        public static void Build(Action build)
        {
            building++;
            try
            {
                build();
            }
            finally
            {
                building--;
            }
            foreach (GameObject go in objects.Where(g => g.transform.parent is null).ToList())
            {
                Wake(go);
            }
        }

        public static void Run(int frames)
        {
            for (int i = 0; i < frames; i++)
            {
                frame++;
                // Game time advances by a fixed 0.02 seconds times timeScale in each frame, and
                // real time by 0.02 seconds whatever the timeScale; in Unity both follow the
                // measured length of the frame.
                Time.deltaTime = Step * Time.timeScale;
                Time.time += Time.deltaTime;
                Time.realtimeSinceStartup += Step;
                foreach (MonoBehaviour b in Live(true).Where(b => !b.started))
                {
                    b.started = true;
                    Call(b, "Start");
                }
                foreach (MonoBehaviour b in Live(true))
                {
                    Call(b, "Update");
                }
                // Coroutines of an inactive object are skipped here but kept, so they go on once
                // it is active again; Unity stops them when the object is deactivated.
                foreach (MonoBehaviour b in Live(false))
                {
                    foreach (Routine r in b.routines.ToList())
                    {
                        if (b && b.routines.Contains(r) && r.frame < frame && Time.time >= r.until)
                        {
                            Advance(b, r);
                        }
                    }
                    foreach (KeyValuePair<string, float> invoke in b.invokes.ToList())
                    {
                        if (b && Time.time >= invoke.Value)
                        {
                            b.invokes.Remove(invoke);
                            Call(b, invoke.Key);
                        }
                    }
                }
                EndOfFrame();
            }
        }

        public static void DrawGizmos()
        {
            foreach (MonoBehaviour b in Live(false))
            {
                Call(b, "OnDrawGizmos");
            }
        }

        public static void Reset()
        {
            foreach (GameObject go in objects.ToList())
            {
                DestroyNow(go);
            }
            assets.Clear();
            pending.Clear();
            nextScene = null;
            activeScene = "";
            frame = 0;
            Time.timeScale = 1;
            Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0;
            Application.isEditor = false;
            PlayerPrefs.data = null;
        }

        static List<MonoBehaviour> Live(bool enabledOnly)
        {
            return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>())
                .Where(b => b.enabled || !enabledOnly).ToList();
        }

        static void Call(MonoBehaviour b, string method)
        {
            if (!b || !b.gameObject.activeInHierarchy)
            {
                return;
            }
            for (Type t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic |
                    BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null)
                {
                    try
                    {
                        m.Invoke(b, null);
                    }
                    catch (TargetInvocationException e)
                    {
                        Console.Error.WriteLine(e.InnerException);
                    }
                    return;
                }
            }
        }

        internal static void Advance(MonoBehaviour b, Routine r)
        {
            r.frame = frame;
            bool more;
            try
            {
                more = r.body.MoveNext();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                more = false;
            }
            if (!more)
            {
                b.routines.Remove(r);
                return;
            }
            // Any yielded value other than WaitForSeconds, such as a nested IEnumerator, resumes
            // the routine on the next frame; Unity waits for a yielded IEnumerator to run to its
            // end.
            r.until = r.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
        }

        internal static void Wake(GameObject go)
        {
            if (building > 0 || go.asset || !go || !go.activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (!b.awoken)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                Wake(child.gameObject);
            }
        }

        internal static GameObject Clone(GameObject original)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = Copy(original, map);
            foreach (Component c in map.Values.OfType<Component>())
            {
                for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.GetValue(c) is Object value && map.TryGetValue(value, out Object mapped))
                        {
                            f.SetValue(c, mapped);
                        }
                    }
                }
            }
            Wake(copy);
            return copy;
        }

        static GameObject Copy(GameObject original, Dictionary<Object, Object> map)
        {
            // The copy keeps the original's name, where Unity appends "(Clone)". Every field of
            // each component is copied shallowly, so a list held in a field is shared with the
            // original; Unity gives the copy its own copy of serialized lists.
            GameObject copy = (GameObject)original.MemberwiseCopy();
            copy.asset = copy.kept = false;
            copy.components = new List<Component>();
            map[original] = copy;
            objects.Add(copy);
            foreach (Component c in original.components)
            {
                Component component = (Component)c.MemberwiseCopy();
                component.gameObject = copy;
                map[c] = component;
                copy.components.Add(component);
                if (component is MonoBehaviour b)
                {
                    b.awoken = b.started = false;
                    b.routines = new List<Routine>();
                    b.invokes = new List<KeyValuePair<string, float>>();
                }
            }
            copy.transform.Unlink();
            foreach (Transform child in original.transform.children)
            {
                Copy(child.gameObject, map).transform.SetParent(copy.transform);
            }
            return copy;
        }

        internal static void DestroyLater(Object o)
        {
            if (o)
            {
                pending.Add(o);
            }
        }

        internal static void DestroyNow(Object o)
        {
            if (!o)
            {
                return;
            }
            if (o is Component component)
            {
                component.gameObject.components.Remove(component);
            }
            else if (o is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToList())
                {
                    DestroyNow(child.gameObject);
                }
                go.transform.parent = null;
                objects.Remove(go);
                go.components.ForEach(c => c.destroyed = true);
            }
            o.destroyed = true;
        }

        static void EndOfFrame()
        {
            foreach (Object o in pending.ToList())
            {
                DestroyNow(o);
            }
            pending.Clear();
            if (nextScene != null)
            {
                string scene = nextScene;
                nextScene = null;
                foreach (GameObject go in objects.Where(g => g.transform.parent is null && !g.kept).ToList())
                {
                    DestroyNow(go);
                }
                activeScene = scene;
                Build(() => SceneBuilder(scene));
                SceneManager.Loaded(scene);
            }
        }
    }
}
