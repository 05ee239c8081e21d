// Stand-in for the Unity engine: Object, GameObject, Component and Behaviour, with only the
// members that the game's scripts call. Destroyed objects compare equal to null, as in Unity.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        internal Object MemberwiseCopy()
        {
            return (Object)MemberwiseClone();
        }

        public static implicit operator bool(Object o)
        {
            return o is not null && !o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            if (!a || !b)
            {
                return !a && !b;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static void Destroy(Object o)
        {
            Host.DestroyLater(o);
        }

        public static void DestroyImmediate(Object o)
        {
            Host.DestroyNow(o);
        }

        public static GameObject Instantiate(GameObject original)
        {
            return Host.Clone(original);
        }

        public static void DontDestroyOnLoad(Object o)
        {
            GameObject go = o as GameObject ?? ((Component)o).gameObject;
            while (go.transform.parent is not null)
            {
                go = go.transform.parent.gameObject;
            }
            go.kept = true;
        }

        public static T[] FindObjectsOfType<T>()
        {
            return Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
        }
    }

    public class ScriptableObject : Object
    {
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool kept, asset;

        public bool activeSelf { get; private set; } = true;

        /// <summary>
        /// Without an argument the object is named "GameObject" here; Unity names it "New Game
        /// Object".
        /// </summary>
        public GameObject(string name = "GameObject")
        {
            this.name = name;
            AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            if (component is EventSystems.UIBehaviour && !(transform is RectTransform))
            {
                RectTransform rect = new RectTransform();
                rect.gameObject = this;
                transform.MoveTo(rect);
                components[0] = rect;
            }
            components.Add(component);
            Host.Wake(this);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            Collect(this, found);
            return found.ToArray();
        }

        static void Collect<T>(GameObject go, List<T> found)
        {
            if (!go.activeInHierarchy)
            {
                return;
            }
            found.AddRange(go.components.OfType<T>());
            foreach (Transform child in go.transform.children)
            {
                Collect(child.gameObject, found);
            }
        }

        /// <summary>
        /// This only wakes behaviours that have not yet been awoken; Unity also calls OnEnable or
        /// OnDisable when the active state changes.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            Host.Wake(this);
        }

        /// <summary>
        /// This compares whole names only; Unity also accepts a path such as "Parent/Child".
        /// </summary>
        public static GameObject Find(string name)
        {
            return Host.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return gameObject.GetComponentsInChildren<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }
}
