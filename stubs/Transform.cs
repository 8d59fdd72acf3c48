// Stand-in for Unity's Transform and RectTransform: a parent, children, and local position,
// rotation and scale composed into world values.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space
    {
        World,
        Self
    }

    public class Transform : Component
    {
        internal Transform mParent;
        internal List<Transform> mChildren = new List<Transform>();

        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public int childCount
        {
            get { return mChildren.Count; }
        }

        public Transform GetChild(int index)
        {
            return mChildren[index];
        }

        public void SetParent(Transform tParent, bool worldPositionStays = true)
        {
            Vector3 tPosition = position;
            Quaternion tRotation = rotation;
            bool tWasActive = gameObject.activeInHierarchy;
            if (!(mParent is null))
            {
                mParent.mChildren.Remove(this);
            }
            mParent = tParent;
            if (!(tParent is null))
            {
                tParent.mChildren.Add(this);
            }
            // Only position and rotation are kept here. Unity's SetParent also changes localScale
            // so that the world scale stays the same.
            if (worldPositionStays)
            {
                position = tPosition;
                rotation = tRotation;
            }
            if (!tWasActive && gameObject.activeInHierarchy)
            {
                Host.Activated(gameObject);
            }
            else if (tWasActive && !gameObject.activeInHierarchy)
            {
                Host.Deactivated(gameObject);
            }
        }

        public Vector3 lossyScale
        {
            // Scales simply multiply along the chain, with no regard to rotation. Unity's
            // lossyScale also takes rotated parents into account.
            get { return mParent is null ? localScale : Vector3.Scale(mParent.lossyScale, localScale); }
        }

        public Vector3 position
        {
            get { return mParent is null ? localPosition : mParent.TransformPoint(localPosition); }
            set { localPosition = mParent is null ? value : mParent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return mParent is null ? localRotation : mParent.rotation * localRotation; }
            set { localRotation = mParent is null ? value : Quaternion.Inverse(mParent.rotation) * value; }
        }

        public Vector3 TransformPoint(Vector3 tPoint)
        {
            return position + rotation * Vector3.Scale(lossyScale, tPoint);
        }

        public Vector3 InverseTransformPoint(Vector3 tPoint)
        {
            Vector3 tScale = lossyScale;
            Vector3 tLocal = Quaternion.Inverse(rotation) * (tPoint - position);
            return new Vector3(tLocal.x / tScale.x, tLocal.y / tScale.y, tLocal.z / tScale.z);
        }

        public void Rotate(Vector3 eulers)
        {
            localRotation = localRotation * Quaternion.Euler(eulers);
        }

        public void Translate(Vector3 translation, Space relativeTo = Space.Self)
        {
            position += relativeTo == Space.World ? translation : rotation * translation;
        }
    }

    public class RectTransform : Transform
    {
    }
}
