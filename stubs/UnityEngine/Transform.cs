// Stand-in for UnityEngine (Unity is the host and is not here): Transform and RectTransform, the
// hierarchy and the positions (world = parent world + local; rotations compose, scales multiply).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform mParent;
        internal readonly List<Transform> mChildren = new List<Transform>();
        [SerializeField] internal Vector3 mLocalPosition;
        [SerializeField] internal Quaternion mLocalRotation = Quaternion.identity;
        [SerializeField] internal Vector3 mLocalScale = Vector3.one;

        public Transform parent { get => mParent; set => SetParent(value, true); }

        public int childCount => mChildren.Count;
        public Transform GetChild(int index) => mChildren[index];

        /// <summary>Enumerates a copy of the children, so the loop body may move or remove them.</summary>
        public IEnumerator GetEnumerator() => new List<Transform>(mChildren).GetEnumerator();
        public void SetParent(Transform p) => SetParent(p, true);

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, mParent))
            {
                return;
            }
            if (!(p is null) && p.IsChildOf(this))
            {
                Debug.LogError("SetParent: " + p.name + " is inside " + name);
                return;
            }
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            Vector3 worldScale = lossyScale;
            Siblings().Remove(this);
            mParent = p;
            Siblings().Add(this);
            if (worldPositionStays)
            {
                position = worldPosition;
                rotation = worldRotation;
                Vector3 parentScale = p is null ? Vector3.one : p.lossyScale;
                mLocalScale = new Vector3(Divide(worldScale.x, parentScale.x), Divide(worldScale.y, parentScale.y), Divide(worldScale.z, parentScale.z));
            }
            Engine.Sync(mGameObject);
        }

        private static float Divide(float a, float b) => b == 0f ? a : a / b;
        private List<Transform> Siblings() => mParent is null ? Engine.RootTransforms(this) : mParent.mChildren;

        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                if (part.Length == 0)
                {
                    continue;
                }
                Transform next = null;
                foreach (Transform child in t.mChildren)
                {
                    if (child.name == part)
                    {
                        next = child;
                        break;
                    }
                }
                if (next is null)
                {
                    return null;
                }
                t = next;
            }
            return t;
        }

        public bool IsChildOf(Transform p)
        {
            for (Transform t = this; !(t is null); t = t.mParent)
            {
                if (ReferenceEquals(t, p))
                {
                    return true;
                }
            }
            return false;
        }

        public int GetSiblingIndex() => Siblings().IndexOf(this);

        public void SetSiblingIndex(int index)
        {
            List<Transform> list = Siblings();
            if (list.Remove(this))
            {
                list.Insert(Mathf.Clamp(index, 0, list.Count), this);
            }
        }

        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);

        public Vector3 localPosition { get => mLocalPosition; set => mLocalPosition = value; }

        public Vector3 position
        {
            // Unity maps the local position through the parent's rotation and scale, as
            // TransformPoint does. This stub only adds the parent's world position, and the setter
            // below only subtracts it. Under a rotated or scaled parent, the world position here
            // therefore differs from Unity's, and so do the local values that SetParent and
            // Instantiate derive from it.
            get => mParent is null ? mLocalPosition : mParent.position + mLocalPosition;
            set => mLocalPosition = mParent is null ? value : value - mParent.position;
        }

        public Quaternion localRotation { get => mLocalRotation; set => mLocalRotation = value.Normalized(); }

        public Quaternion rotation
        {
            get => mParent is null ? mLocalRotation : mParent.rotation * mLocalRotation;
            set => mLocalRotation = (mParent is null ? value : Quaternion.Inverse(mParent.rotation) * value).Normalized();
        }

        public Vector3 localScale { get => mLocalScale; set => mLocalScale = value; }

        public Vector3 lossyScale => mParent is null ? mLocalScale : Vector3.Scale(mParent.lossyScale, mLocalScale);
        public Vector3 forward => rotation * Vector3.forward;

        /// <summary>Rotates about the object's own axes by the given degrees.</summary>
        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            localRotation = mLocalRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }
    }

    public sealed class RectTransform : Transform
    {
        [SerializeField] private Vector2 mSizeDelta = new Vector2(100f, 100f);
        [SerializeField] private Vector2 mAnchorMin = new Vector2(0.5f, 0.5f);
        [SerializeField] private Vector2 mAnchorMax = new Vector2(0.5f, 0.5f);
        [SerializeField] private Vector2 mPivot = new Vector2(0.5f, 0.5f);

        /// <summary>The local position's x and y (the layout is not computed).</summary>
        public Vector2 anchoredPosition
        {
            get => new Vector2(mLocalPosition.x, mLocalPosition.y);
            set => mLocalPosition = new Vector3(value.x, value.y, mLocalPosition.z);
        }

        public Vector3 anchoredPosition3D { get => mLocalPosition; set => mLocalPosition = value; }

        public Vector2 sizeDelta { get => mSizeDelta; set => mSizeDelta = value; }

        public Vector2 anchorMin { get => mAnchorMin; set => mAnchorMin = value; }

        public Vector2 anchorMax { get => mAnchorMax; set => mAnchorMax = value; }

        public Vector2 pivot { get => mPivot; set => mPivot = value; }

        /// <summary>The rectangle in local space: sizeDelta placed around the pivot.</summary>
        public Rect rect => new Rect(-mPivot.x * mSizeDelta.x, -mPivot.y * mSizeDelta.y, mSizeDelta.x, mSizeDelta.y);
    }
}
