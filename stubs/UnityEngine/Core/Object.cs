// Stand-in for UnityEngine.Object: name, Unity's null rules (destroyed objects compare equal to null),
// Instantiate, Destroy, DontDestroyOnLoad and FindObject(s)OfType over the live objects.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string m_Name;
        internal bool destroyed;

        public string name
        {
            get { return this is Component c ? c.gameObject.name : m_Name; }
            set
            {
                if (this is Component c)
                    c.gameObject.name = value;
                else
                    m_Name = value;
            }
        }

        public static implicit operator bool(Object exists)
        {
            return !IsDead(exists);
        }

        /// <summary>
        /// Equals is not overridden, so destroyedObject.Equals(null) is false here, unlike Unity,
        /// where Equals follows the same destroyed-means-null rule as ==.
        /// </summary>
        public static bool operator ==(Object x, Object y)
        {
            if (IsDead(x) || IsDead(y))
                return IsDead(x) && IsDead(y);
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        static bool IsDead(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        public static Object Instantiate(Object original)
        {
            return Views.Clone(original, null);
        }

        public static Object Instantiate(Object original, Transform parent)
        {
            return Views.Clone(original, parent);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Views.Clone(original, null);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)Views.Clone(original, parent);
        }

        internal Object ShallowCopy()
        {
            Object copy = (Object)MemberwiseClone();
            copy.destroyed = false;
            return copy;
        }

        /// <summary>
        /// DestroyNow ignores a Transform without any message, whereas Unity logs an error that the
        /// transform component cannot be destroyed.
        /// </summary>
        public static void Destroy(Object obj)
        {
            PlayerLoop.DestroyLater(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            PlayerLoop.DestroyNow(obj);
        }

        public static void DestroyObject(Object obj)
        {
            PlayerLoop.DestroyLater(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null)
                go.transform.root.gameObject.dontDestroyOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (Object o in PlayerLoop.LiveObjects(type))
                return o;
            return null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (Object o in PlayerLoop.LiveObjects(typeof(T)))
                found.Add((T)o);
            return found.ToArray();
        }
    }
}
