// Stand-in for UnityEngine.Transform and RectTransform: the hierarchy (parent, children, sibling order, Find by
// path) and the local values the code sets. A world position is the sum of the local positions up the chain
// (no parent rotation or scale); rotations compose by adding Euler angles (exact for turns about one axis, as
// in the flat views). RectTransform keeps its layout values; anchoredPosition is the local x/y.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform m_Parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition = Vector3.zero;
        public Quaternion localRotation = Quaternion.Euler(0f, 0f, 0f);
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return m_Parent; }
            set { SetParent(value, true); }
        }

        public Transform root
        {
            get { return m_Parent == null ? this : m_Parent.root; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Vector3 position
        {
            get { return m_Parent == null ? localPosition : m_Parent.position + localPosition; }
            set { localPosition = m_Parent == null ? value : value - m_Parent.position; }
        }

        public Quaternion rotation
        {
            get { return m_Parent == null ? localRotation : Quaternion.Euler(m_Parent.eulerAngles + localEulerAngles); }
            set { localRotation = m_Parent == null ? value : Quaternion.Euler(value.eulerAngles - m_Parent.eulerAngles); }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 localEulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); }
        }

        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (parent == m_Parent)
                return;
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            bool was = gameObject.activeInHierarchy;
            if (m_Parent != null)
                m_Parent.children.Remove(this);
            m_Parent = parent;
            if (parent != null)
            {
                parent.children.Add(this);
                gameObject.asset = parent.gameObject.asset;
            }
            PlayerLoop.ParentChanged(gameObject);
            if (worldPositionStays)
            {
                position = worldPosition;
                rotation = worldRotation;
            }
            PlayerLoop.ActiveChanged(gameObject, was);
        }

        public Transform GetChild(int index)
        {
            // As with Find: a view or blank object's children the prefab would have are blank ones.
            while (index >= children.Count && (gameObject.view || gameObject.blank))
                Views.BlankChild(this, children.Count.ToString());
            return children[index];
        }

        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                Transform next = null;
                foreach (Transform child in t.children)
                {
                    if (child.name == part)
                    {
                        next = child;
                        break;
                    }
                }
                if (next == null)
                {
                    // Unity's Find returns null for a missing segment; here a view or blank object
                    // instead grows a blank child of that name and the walk goes on.
                    if (!t.gameObject.view && !t.gameObject.blank)
                        return null;
                    next = Views.BlankChild(t, part).transform;
                }
                t = next;
            }
            return t;
        }

        public bool IsChildOf(Transform parent)
        {
            for (Transform t = this; t != null; t = t.m_Parent)
            {
                if (t == parent)
                    return true;
            }
            return false;
        }

        public int GetSiblingIndex()
        {
            return Siblings().IndexOf(this);
        }

        public void SetSiblingIndex(int index)
        {
            List<Transform> siblings = Siblings();
            siblings.Remove(this);
            siblings.Insert(System.Math.Max(0, System.Math.Min(index, siblings.Count)), this);
        }

        public void SetAsLastSibling()
        {
            List<Transform> siblings = Siblings();
            siblings.Remove(this);
            siblings.Add(this);
        }

        List<Transform> Siblings()
        {
            return m_Parent != null ? m_Parent.children : PlayerLoop.roots;
        }

        public void Rotate(Vector3 eulers)
        {
            Rotate(eulers, Space.Self);
        }

        /// <summary>
        /// Adds eulers to the local angles whatever relativeTo is, while Unity with Space.World
        /// turns the transform about the world axes instead.
        /// </summary>
        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            localEulerAngles = localEulerAngles + eulers;
        }

        /// <summary>
        /// Only subtracts this transform's world position, while Unity also undoes its rotation and
        /// scale, so the two agree only while those are identity.
        /// </summary>
        public Vector3 InverseTransformPoint(Vector3 position)
        {
            return position - this.position;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100f, 100f);
        public Vector2 pivot = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax = new Vector2(0.5f, 0.5f);

        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        public Vector3 anchoredPosition3D
        {
            get { return localPosition; }
            set { localPosition = value; }
        }

        public Rect rect
        {
            // The size comes from sizeDelta alone, while Unity also adds the anchors' span of the
            // parent rect, so this matches only when anchorMin equals anchorMax.
            get { return new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y); }
        }
    }
}
