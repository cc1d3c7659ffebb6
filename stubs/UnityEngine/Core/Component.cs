// Stand-in for UnityEngine.Component and Behaviour: the link to the GameObject, GetComponent* through it,
// SendMessage, and `enabled` with the OnEnable/OnDisable it causes.
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_GameObject;

        public GameObject gameObject
        {
            // A destroyed component still returns its GameObject here, whereas Unity throws
            // MissingReferenceException when gameObject is read on a destroyed component.
            get { return m_GameObject; }
            internal set { m_GameObject = value; }
        }

        public Transform transform
        {
            get { return m_GameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return m_GameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return m_GameObject.GetComponentInChildren<T>();
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            return m_GameObject.GetComponentInChildren<T>(includeInactive);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return m_GameObject.GetComponentsInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return m_GameObject.GetComponentsInChildren<T>(includeInactive);
        }

        public T GetComponentInParent<T>()
        {
            return m_GameObject.GetComponentInParent<T>();
        }

        public T[] GetComponentsInParent<T>()
        {
            return m_GameObject.GetComponentsInParent<T>();
        }

        public void SendMessage(string methodName)
        {
            m_GameObject.SendMessage(methodName);
        }

        public void SendMessage(string methodName, object value)
        {
            m_GameObject.SendMessage(methodName, value);
        }
    }

    public class Behaviour : Component
    {
        internal bool enabledFlag = true;

        public bool enabled
        {
            get { return enabledFlag; }
            set
            {
                if (enabledFlag == value)
                    return;
                enabledFlag = value;
                PlayerLoop.EnabledChanged(this);
            }
        }

        public bool isActiveAndEnabled
        {
            get { return enabledFlag && m_GameObject != null && m_GameObject.activeInHierarchy; }
        }
    }
}
