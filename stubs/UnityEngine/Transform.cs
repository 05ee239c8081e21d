// Stand-in for the Unity engine: Transform and RectTransform keep the hierarchy and the values
// that are set; no transform maths is done.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        Transform _parent;
        internal List<Transform> children = new List<Transform>();

        public Vector3 position;
        public Quaternion rotation;
        public Vector3 localScale = Vector3.one;

        /// <summary>
        /// This reads and writes the same value as rotation, whatever the parent; in Unity it is
        /// relative to the parent.
        /// </summary>
        public Quaternion localRotation
        {
            get { return rotation; }
            set { rotation = value; }
        }

        public Transform parent
        {
            get { return _parent; }
            set { SetParent(value); }
        }

        public void SetParent(Transform newParent)
        {
            if (_parent is not null)
            {
                _parent.children.Remove(this);
            }
            _parent = newParent;
            if (newParent is not null)
            {
                newParent.children.Add(this);
            }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public int GetSiblingIndex()
        {
            return _parent is null ? 0 : _parent.children.IndexOf(this);
        }

        internal void MoveTo(Transform other)
        {
            other.position = position;
            other.rotation = rotation;
            other.localScale = localScale;
            other.children = children;
            foreach (Transform child in children)
            {
                child._parent = other;
            }
            other._parent = _parent;
            if (_parent is not null)
            {
                _parent.children[_parent.children.IndexOf(this)] = other;
            }
        }

        internal void Unlink()
        {
            _parent = null;
            children = new List<Transform>();
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }
}
