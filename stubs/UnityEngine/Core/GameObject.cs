// Stand-in for UnityEngine.GameObject: its components (the first is always its RectTransform, so
// `transform as RectTransform` holds for every object), active flags with the OnEnable/OnDisable they cause,
// AddComponent, GetComponent* and Find. Blank objects (see Views.cs) add a missing stand-in component on
// GetComponent.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeFlag = true;
        internal bool dontDestroyOnLoad;
        // asset: a template returned by Resources.Load, outside the world (no lifecycle, not found by Find).
        internal bool asset;
        // view: built from the view table; blank: a placeholder made for a prefab field or a missing child.
        internal bool view;
        internal bool blank;
        // The view-table key a table-built root came from (Instantiate builds such a root afresh).
        internal string viewKey;
        readonly Transform m_Transform;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            m_Transform = new RectTransform();
            m_Transform.gameObject = this;
            components.Add(m_Transform);
            PlayerLoop.Register(this);
        }

        public Transform transform
        {
            get { return m_Transform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return activeFlag; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (asset || !activeFlag || destroyed)
                    return false;
                Transform parent = m_Transform.parent;
                return parent == null || parent.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (activeFlag == value)
                return;
            bool was = activeInHierarchy;
            activeFlag = value;
            PlayerLoop.ActiveChanged(this, was);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            return PlayerLoop.AddComponent(this, componentType, true);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found)
                    return found;
            }
            if (blank && Views.IsStandIn(typeof(T)))
                return (T)(object)Views.AddBlank(this, typeof(T));
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentInChildren<T>(false);
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            Collect(found, includeInactive, true, true);
            return found.Count > 0 ? found[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            Collect(found, includeInactive, false, true);
            return found.ToArray();
        }

        // As Unity documents it, the object Get...InChildren is called on is always searched, and of its children
        // those set inactive are left out.
        void Collect<T>(List<T> found, bool includeInactive, bool firstOnly, bool searched = false)
        {
            if (!includeInactive && !searched && !activeSelf)
                return;
            foreach (Component c in components)
            {
                if (c is T t)
                {
                    found.Add(t);
                    if (firstOnly)
                        return;
                }
            }
            foreach (Transform child in m_Transform.children.ToArray())
            {
                child.gameObject.Collect(found, includeInactive, firstOnly);
                if (firstOnly && found.Count > 0)
                    return;
            }
        }

        public T GetComponentInParent<T>()
        {
            T[] found = GetComponentsInParent<T>();
            return found.Length > 0 ? found[0] : default(T);
        }

        public T[] GetComponentsInParent<T>()
        {
            List<T> found = new List<T>();
            for (Transform t = m_Transform; t != null; t = t.parent)
            {
                foreach (Component c in t.gameObject.components)
                {
                    if (c is T found1)
                        found.Add(found1);
                }
            }
            return found.ToArray();
        }

        public void SendMessage(string methodName)
        {
            PlayerLoop.SendMessage(this, methodName, null, false);
        }

        public void SendMessage(string methodName, object value)
        {
            PlayerLoop.SendMessage(this, methodName, value, true);
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject go in PlayerLoop.AllObjects())
            {
                if (go.name == name && go.activeInHierarchy)
                    return go;
            }
            return null;
        }
    }
}
