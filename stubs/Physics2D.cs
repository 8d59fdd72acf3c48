// Stand-in for Unity's 2D trigger colliders: each frame, two enabled colliders on active objects
// that start to overlap send OnTriggerEnter2D to the scripts of both objects.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public abstract class Collider2D : Behaviour
    {
        internal int mId;

        internal abstract Vector2 Extent(Vector3 tScale);
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override Vector2 Extent(Vector3 tScale)
        {
            float tRadius = radius * Math.Max(Math.Abs(tScale.x), Math.Abs(tScale.y));
            return new Vector2(tRadius, tRadius);
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;

        /// <summary>
        /// Half-sizes here come only from size and scale. Unity's BoxCollider2D also turns with the
        /// object's rotation and is moved by its offset, so two rotated boxes can touch here where
        /// Unity's would not.
        /// </summary>
        internal override Vector2 Extent(Vector3 tScale)
        {
            return new Vector2(size.x * Math.Abs(tScale.x) * 0.5f, size.y * Math.Abs(tScale.y) * 0.5f);
        }
    }

    internal static class Physics2D
    {
        private struct Shape
        {
            public Collider2D mCollider;
            public Vector2 mCenter;
            public Vector2 mExtent;
        }

        private static List<Collider2D> sColliders = new List<Collider2D>();
        private static Dictionary<long, Collider2D[]> sTouching = new Dictionary<long, Collider2D[]>();
        private static int sNextId;

        internal static void Add(Collider2D tCollider)
        {
            tCollider.mId = sNextId++;
            sColliders.Add(tCollider);
        }

        internal static void Clear()
        {
            sColliders.Clear();
            sTouching.Clear();
        }

        private static bool Valid(Collider2D tCollider)
        {
            return tCollider.IsAlive && tCollider.enabled && tCollider.gameObject.activeInHierarchy;
        }

        private static bool Overlap(Shape a, Shape b)
        {
            bool tACircle = a.mCollider is CircleCollider2D;
            bool tBCircle = b.mCollider is CircleCollider2D;
            if (!tACircle && !tBCircle)
            {
                return true;
            }
            if (!tACircle)
            {
                Shape t = a;
                a = b;
                b = t;
            }
            float tRadius = a.mExtent.x;
            Vector2 tNearest = tBCircle ? b.mCenter : new Vector2(
                Math.Clamp(a.mCenter.x, b.mCenter.x - b.mExtent.x, b.mCenter.x + b.mExtent.x),
                Math.Clamp(a.mCenter.y, b.mCenter.y - b.mExtent.y, b.mCenter.y + b.mExtent.y));
            if (tBCircle)
            {
                tRadius += b.mExtent.x;
            }
            return (a.mCenter - tNearest).magnitude < tRadius;
        }

        internal static void Step()
        {
            sColliders.RemoveAll(c => !c.IsAlive);
            List<Shape> tShapes = new List<Shape>();
            foreach (Collider2D tCollider in sColliders)
            {
                if (Valid(tCollider))
                {
                    Transform tTrans = tCollider.transform;
                    tShapes.Add(new Shape { mCollider = tCollider, mCenter = tTrans.position, mExtent = tCollider.Extent(tTrans.lossyScale) });
                }
            }
            tShapes.Sort((a, b) => (a.mCenter.x - a.mExtent.x).CompareTo(b.mCenter.x - b.mExtent.x));

            Dictionary<long, Collider2D[]> tTouching = new Dictionary<long, Collider2D[]>();
            List<Shape[]> tEnters = new List<Shape[]>();
            for (int i = 0; i < tShapes.Count; i++)
            {
                Shape a = tShapes[i];
                for (int j = i + 1; j < tShapes.Count && tShapes[j].mCenter.x - tShapes[j].mExtent.x < a.mCenter.x + a.mExtent.x; j++)
                {
                    Shape b = tShapes[j];
                    // Any overlapping pair reports an enter here. Unity sends OnTriggerEnter2D
                    // only when one collider is a trigger and one has a Rigidbody2D, and it also
                    // sends OnTriggerStay2D and OnTriggerExit2D, which this class never does.
                    if (Math.Abs(a.mCenter.y - b.mCenter.y) < a.mExtent.y + b.mExtent.y && Overlap(a, b))
                    {
                        long tKey = ((long)Math.Min(a.mCollider.mId, b.mCollider.mId) << 32) | (uint)Math.Max(a.mCollider.mId, b.mCollider.mId);
                        tTouching[tKey] = new[] { a.mCollider, b.mCollider };
                        if (!sTouching.ContainsKey(tKey))
                        {
                            tEnters.Add(new[] { a, b });
                        }
                    }
                }
            }
            sTouching = tTouching;

            foreach (Shape[] tPair in tEnters)
            {
                if (Valid(tPair[0].mCollider) && Valid(tPair[1].mCollider))
                {
                    Host.SendToObject(tPair[0].mCollider.gameObject, "OnTriggerEnter2D", tPair[1].mCollider);
                }
                if (Valid(tPair[0].mCollider) && Valid(tPair[1].mCollider))
                {
                    Host.SendToObject(tPair[1].mCollider.gameObject, "OnTriggerEnter2D", tPair[0].mCollider);
                }
            }

            // A collider switched off meanwhile has left its contacts.
            foreach (long tKey in new List<long>(sTouching.Keys))
            {
                if (!Valid(sTouching[tKey][0]) || !Valid(sTouching[tKey][1]))
                {
                    sTouching.Remove(tKey);
                }
            }
        }
    }
}
