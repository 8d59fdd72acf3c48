// Stand-in for the Unity player loop, the host's part that no script holds: it keeps the scene's
// objects, sends Unity's messages by name (Awake, OnEnable, Start, Update, OnTriggerEnter2D, OnGUI,
// OnApplicationPause, OnApplicationQuit), runs coroutines on game time, carries out Destroy, steps
// frames and unloads the scene. Resources serves the prefabs the host registers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameTime = 1f / 60f;

        private static List<GameObject> sObjects = new List<GameObject>();
        private static List<MonoBehaviour> sBehaviours = new List<MonoBehaviour>();
        private static List<Coroutine> sCoroutines = new List<Coroutine>();
        private static List<KeyValuePair<double, Object>> sDestroys = new List<KeyValuePair<double, Object>>();
        private static Dictionary<(Type, string), MethodInfo> sMessages = new Dictionary<(Type, string), MethodInfo>();

        public static bool IsPaused { get; private set; }

        internal static void Register(GameObject tObject)
        {
            sObjects.Add(tObject);
        }

        internal static void Added(Component tComponent)
        {
            if (tComponent is Collider2D tCollider)
            {
                Physics2D.Add(tCollider);
            }
            if (tComponent is MonoBehaviour tBehaviour)
            {
                sBehaviours.Add(tBehaviour);
                if (tComponent.gameObject.activeInHierarchy)
                {
                    Wake(tBehaviour);
                }
            }
        }

        private static void Wake(MonoBehaviour tBehaviour)
        {
            if (!tBehaviour.mIsAwake)
            {
                tBehaviour.mIsAwake = true;
                Send(tBehaviour, "Awake");
            }
            if (tBehaviour.enabled && tBehaviour.gameObject.activeInHierarchy)
            {
                Send(tBehaviour, "OnEnable");
            }
        }

        private static void Subtree(GameObject tObject, List<GameObject> tList)
        {
            tList.Add(tObject);
            foreach (Transform tChild in tObject.transform.mChildren.ToArray())
            {
                if (tChild.gameObject.mActiveSelf)
                {
                    Subtree(tChild.gameObject, tList);
                }
            }
        }

        // Awake the first time, then OnEnable, for every script that has just become active.
        internal static void Activated(GameObject tObject)
        {
            List<GameObject> tList = new List<GameObject>();
            Subtree(tObject, tList);
            foreach (GameObject tEach in tList)
            {
                foreach (Component tComponent in tEach.mComponents.ToArray())
                {
                    if (tComponent is MonoBehaviour tBehaviour && tEach.activeInHierarchy)
                    {
                        Wake(tBehaviour);
                    }
                }
            }
        }

        // A switched-off object's coroutines stop.
        internal static void Deactivated(GameObject tObject)
        {
            List<GameObject> tList = new List<GameObject>();
            Subtree(tObject, tList);
            foreach (GameObject tEach in tList)
            {
                foreach (Component tComponent in tEach.mComponents)
                {
                    if (tComponent is MonoBehaviour tBehaviour)
                    {
                        tBehaviour.StopAllCoroutines();
                        Send(tBehaviour, "OnDisable");
                    }
                }
            }
        }

        private static MethodInfo Message(Type tType, string tName)
        {
            if (!sMessages.TryGetValue((tType, tName), out MethodInfo tMethod))
            {
                for (Type t = tType; tMethod == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    tMethod = t.GetMethod(tName, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                }
                sMessages[(tType, tName)] = tMethod;
            }
            return tMethod;
        }

        // Calls the script's method of that name, private ones too; one that returns IEnumerator
        // runs as a coroutine.
        public static void Send(MonoBehaviour tBehaviour, string tName, params object[] tArgs)
        {
            MethodInfo tMethod = Message(tBehaviour.GetType(), tName);
            if (tMethod == null)
            {
                return;
            }
            // An exception thrown by a script comes out of Step and ends the frame there; Unity
            // logs it and goes on with the other scripts.
            object tResult = tMethod.Invoke(tBehaviour, BindingFlags.DoNotWrapExceptions, null, tMethod.GetParameters().Length == 0 ? null : tArgs, null);
            if (tResult is IEnumerator tRoutine)
            {
                tBehaviour.StartCoroutine(tRoutine);
            }
        }

        internal static void SendToObject(GameObject tObject, string tName, params object[] tArgs)
        {
            foreach (Component tComponent in tObject.mComponents.ToArray())
            {
                if (tComponent is MonoBehaviour tBehaviour && Runs(tBehaviour))
                {
                    Send(tBehaviour, tName, tArgs);
                }
            }
        }

        private static bool Runs(MonoBehaviour tBehaviour)
        {
            return tBehaviour.IsAlive && tBehaviour.enabled && tBehaviour.gameObject.activeInHierarchy;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour tOwner, IEnumerator tRoutine)
        {
            if (!tOwner.gameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because the game object '" + tOwner.name + "' is inactive!");
                return null;
            }
            Coroutine tCoroutine = new Coroutine { mOwner = tOwner, mRoutine = tRoutine };
            tOwner.mCoroutines.Add(tCoroutine);
            sCoroutines.Add(tCoroutine);
            Advance(tCoroutine);
            return tCoroutine;
        }

        private static void Advance(Coroutine tCoroutine)
        {
            if (!tCoroutine.mRoutine.MoveNext())
            {
                tCoroutine.mIsDone = true;
                tCoroutine.mOwner.mCoroutines.Remove(tCoroutine);
                return;
            }
            tCoroutine.mYieldFrame = Time.frameCount;
            // Only WaitForSeconds sets a wait here; any other yielded value, even a nested
            // coroutine, resumes on the next frame, whereas Unity waits for a nested coroutine to
            // finish.
            tCoroutine.mWakeTime = Time.sTime + (tCoroutine.mRoutine.Current is WaitForSeconds tWait ? tWait.mSeconds : 0);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject tObject in sObjects)
            {
                if (!tObject.mIsDestroyed && tObject.activeInHierarchy)
                {
                    T tFound = tObject.GetComponent<T>();
                    if (!(tFound is null))
                    {
                        return tFound;
                    }
                }
            }
            return null;
        }

        internal static void Destroy(Object tObject, float tDelay)
        {
            sDestroys.Add(new KeyValuePair<double, Object>(Time.sTime + tDelay, tObject));
        }

        /// <summary>
        /// No OnDestroy is sent, and a destroyed component is only marked, while Unity removes it
        /// from its object and calls OnDestroy.
        /// </summary>
        private static void DestroyNow(Object tObject)
        {
            if (tObject is GameObject tGameObject)
            {
                if (tGameObject.activeInHierarchy)
                {
                    Deactivated(tGameObject);
                }
                tGameObject.transform.SetParent(null, false);
                MarkDestroyed(tGameObject);
            }
            else if (!(tObject is null))
            {
                tObject.mIsDestroyed = true;
            }
        }

        private static void MarkDestroyed(GameObject tObject)
        {
            tObject.mIsDestroyed = true;
            foreach (Component tComponent in tObject.mComponents)
            {
                tComponent.mIsDestroyed = true;
            }
            foreach (Transform tChild in tObject.transform.mChildren)
            {
                MarkDestroyed(tChild.gameObject);
            }
        }

        // One frame: Start for new scripts, Update, triggers, coroutines, OnGUI, due Destroys.
        public static void Step()
        {
            if (IsPaused)
            {
                return;
            }
            // Every frame lasts exactly 1/60 s here; Unity's deltaTime is the measured time of the
            // last frame.
            Time.deltaTime = FrameTime;
            Time.sTime += FrameTime;
            Time.frameCount++;

            sBehaviours.RemoveAll(b => !b.IsAlive);
            MonoBehaviour[] tBehaviours = sBehaviours.ToArray();
            foreach (MonoBehaviour tBehaviour in tBehaviours)
            {
                if (!tBehaviour.mIsStarted && Runs(tBehaviour))
                {
                    tBehaviour.mIsStarted = true;
                    Send(tBehaviour, "Start");
                }
            }
            foreach (MonoBehaviour tBehaviour in tBehaviours)
            {
                if (tBehaviour.mIsStarted && Runs(tBehaviour))
                {
                    Send(tBehaviour, "Update");
                }
            }

            // Physics runs after Update here; Unity runs its physics step before Update.
            Physics2D.Step();

            foreach (Coroutine tCoroutine in sCoroutines.ToArray())
            {
                if (!tCoroutine.mIsStopped && !tCoroutine.mIsDone && tCoroutine.mOwner.IsAlive
                    && tCoroutine.mYieldFrame < Time.frameCount && Time.sTime >= tCoroutine.mWakeTime - 1e-6)
                {
                    Advance(tCoroutine);
                }
            }
            sCoroutines.RemoveAll(c => c.mIsStopped || c.mIsDone || !c.mOwner.IsAlive);

            foreach (MonoBehaviour tBehaviour in tBehaviours)
            {
                if (tBehaviour.mIsStarted && Runs(tBehaviour))
                {
                    Send(tBehaviour, "OnGUI");
                }
            }

            foreach (KeyValuePair<double, Object> tDestroy in sDestroys.ToArray())
            {
                if (Time.sTime >= tDestroy.Key - 1e-6)
                {
                    sDestroys.Remove(tDestroy);
                    DestroyNow(tDestroy.Value);
                }
            }
            sObjects.RemoveAll(o => o.mIsDestroyed);
        }

        public static void Run(float tSeconds)
        {
            int tFrames = (int)Math.Round(tSeconds / FrameTime);
            for (int i = 0; i < tFrames; i++)
            {
                Step();
            }
        }

        private static void SendToAll(string tName, params object[] tArgs)
        {
            foreach (MonoBehaviour tBehaviour in sBehaviours.ToArray())
            {
                if (Runs(tBehaviour))
                {
                    Send(tBehaviour, tName, tArgs);
                }
            }
        }

        // The app going to the background (true) or coming back (false); no frames run meanwhile.
        public static void Pause(bool tPause)
        {
            SendToAll("OnApplicationPause", tPause);
            IsPaused = tPause;
        }

        public static void Quit()
        {
            SendToAll("OnApplicationQuit");
        }

        // Destroys every object of the scene and sets the clock back, as a fresh launch finds it.
        public static void Unload()
        {
            foreach (GameObject tObject in sObjects)
            {
                MarkDestroyed(tObject);
            }
            sObjects.Clear();
            sBehaviours.Clear();
            sCoroutines.Clear();
            sDestroys.Clear();
            Physics2D.Clear();
            Resources.Clear();
            IsPaused = false;
            Time.sTime = 0;
            Time.frameCount = 0;
        }
    }

    public static class Resources
    {
        private static Dictionary<string, GameObject> sPrefabs = new Dictionary<string, GameObject>();

        public static void Register(string tName, Func<GameObject> tFactory)
        {
            sPrefabs[tName] = new GameObject(tName, tFactory);
        }

        public static T Load<T>(string path) where T : Object
        {
            // Only names given to Register are found, and only as a GameObject: asking for a
            // component type gives null here, while Unity's Load<T> returns that component of the
            // prefab.
            return sPrefabs.TryGetValue(path, out GameObject tPrefab) ? tPrefab as T : null;
        }

        internal static void Clear()
        {
            sPrefabs.Clear();
        }
    }

    public static class Time
    {
        internal static double sTime;

        public static float deltaTime = Host.FrameTime;
        public static int frameCount;

        public static float time
        {
            get { return (float)sTime; }
        }
    }

    public static class Application
    {
        /// <summary>
        /// Nothing in this stub reads this value; frames advance only through Step or Run, unlike
        /// Unity, which paces its frames by it.
        /// </summary>
        public static int targetFrameRate = -1;
    }

    public static class QualitySettings
    {
        public static int vSyncCount = 1;
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at a portrait screen here; Unity reports the device's real screen
        /// size.
        /// </summary>
        public static int width = 1080;
        public static int height = 1920;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }
}
