// Stand-in for the Unity engine: Object, GameObject, Component, Behaviour and MonoBehaviour, with
// Unity's rule that a destroyed object (or a component on no object) equals null.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        private string mName;
        internal bool mIsDestroyed;

        public virtual string name
        {
            get { return mName; }
            set { mName = value; }
        }

        internal virtual bool IsAlive
        {
            get { return !mIsDestroyed; }
        }

        public static bool operator ==(Object a, Object b)
        {
            bool tANull = a is null || !a.IsAlive;
            bool tBNull = b is null || !b.IsAlive;
            if (tANull || tBNull)
            {
                return tANull && tBNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Uses reference equality only, so a destroyed object is not Equals(null) here even though
        /// == says it is; Unity's Equals treats a destroyed object as equal to null.
        /// </summary>
        public override bool Equals(object o)
        {
            return ReferenceEquals(this, o);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static void Destroy(Object obj, float t = 0f)
        {
            Host.Destroy(obj, t);
        }

        // A prefab from Resources.Load is built afresh by the function the host registered for it.
        public static T Instantiate<T>(T original, Transform parent = null) where T : Object
        {
            // Only a GameObject built with a factory can be cloned here, while Unity also clones
            // scene objects and components. This stub always activates the clone, while Unity
            // keeps the original's active state.
            GameObject tClone = (original as GameObject).mFactory();
            tClone.transform.SetParent(parent, false);
            tClone.SetActive(true);
            return tClone as T;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Host.FindObjectOfType<T>();
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool mActiveSelf = true;
        internal List<Component> mComponents = new List<Component>();
        internal Func<GameObject> mFactory;

        public Transform transform { get; private set; }

        public GameObject(string name = "GameObject", params Type[] components)
        {
            this.name = name;
            transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            transform.mGameObject = this;
            mComponents.Add(transform);
            Host.Register(this);
            foreach (Type tType in components)
            {
                if (tType != typeof(RectTransform))
                {
                    Attach((Component)Activator.CreateInstance(tType));
                }
            }
        }

        // A prefab: not in the scene, built by tFactory on Instantiate.
        internal GameObject(string name, Func<GameObject> tFactory)
        {
            this.name = name;
            mFactory = tFactory;
        }

        public bool activeSelf
        {
            get { return mActiveSelf; }
        }

        public bool activeInHierarchy
        {
            get { return mActiveSelf && !mIsDestroyed && (transform.mParent is null || transform.mParent.mGameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (value == mActiveSelf)
            {
                return;
            }
            bool tWasActive = activeInHierarchy;
            mActiveSelf = value;
            if (!tWasActive && activeInHierarchy)
            {
                Host.Activated(this);
            }
            else if (tWasActive && !activeInHierarchy)
            {
                Host.Deactivated(this);
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T tComponent = new T();
            Attach(tComponent);
            return tComponent;
        }

        private void Attach(Component tComponent)
        {
            tComponent.mGameObject = this;
            mComponents.Add(tComponent);
            Host.Added(tComponent);
        }

        public T GetComponent<T>()
        {
            foreach (Component tComponent in mComponents)
            {
                if (tComponent is T tFound)
                {
                    return tFound;
                }
            }
            return default;
        }

        public T GetComponentInParent<T>()
        {
            for (Transform tTrans = transform; !(tTrans is null); tTrans = tTrans.mParent)
            {
                T tFound = tTrans.mGameObject.GetComponent<T>();
                if (tFound != null)
                {
                    return tFound;
                }
            }
            return default;
        }

        /// <summary>
        /// A plain string comparison that gives false for a tag that is not defined, where Unity
        /// reports an error.
        /// </summary>
        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }
    }

    public class Component : Object
    {
        internal GameObject mGameObject;

        public GameObject gameObject
        {
            get { return mGameObject; }
        }

        public Transform transform
        {
            get { return mGameObject.transform; }
        }

        public override string name
        {
            get { return mGameObject is null ? null : mGameObject.name; }
            set { mGameObject.name = value; }
        }

        internal override bool IsAlive
        {
            get { return !mIsDestroyed && !(mGameObject is null) && !mGameObject.mIsDestroyed; }
        }

        public T GetComponent<T>()
        {
            return mGameObject.GetComponent<T>();
        }

        public T GetComponentInParent<T>()
        {
            return mGameObject.GetComponentInParent<T>();
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field, so unlike Unity's enabled property, changing it runs no OnEnable or
        /// OnDisable.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool mIsAwake;
        internal bool mIsStarted;
        internal List<Coroutine> mCoroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Host.StartCoroutine(this, routine);
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null)
            {
                routine.mIsStopped = true;
            }
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine tRoutine in mCoroutines)
            {
                tRoutine.mIsStopped = true;
            }
            mCoroutines.Clear();
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour mOwner;
        internal IEnumerator mRoutine;
        internal double mWakeTime;
        internal int mYieldFrame;
        internal bool mIsStopped;
        internal bool mIsDone;
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float mSeconds;

        public WaitForSeconds(float seconds)
        {
            mSeconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        /// <summary>
        /// The text is dropped, while Unity's HeaderAttribute keeps it in its header field.
        /// </summary>
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = true)]
    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height)
        {
        }
    }
}
