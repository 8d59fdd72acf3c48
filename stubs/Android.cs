// Stand-in for Unity's Android bridge (AndroidJavaObject, AndroidJavaClass) with the device side
// of the game's plugin: GetLocale answers this machine's region, ToastMessage prints the toast,
// SetUnityActivity keeps the activity.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public static List<string> toasts = new List<string>();

        public string className { get; private set; }
        public AndroidJavaObject activity { get; private set; }

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            if (methodName == "SetUnityActivity")
            {
                activity = (AndroidJavaObject)args[0];
            }
            else if (methodName == "ToastMessage")
            {
                toasts.Add((string)args[0]);
                Console.WriteLine("[toast] " + args[0]);
            }
        }

        public T Call<T>(string methodName, params object[] args)
        {
            string tName = CultureInfo.CurrentCulture.Name;
            object tRegion = methodName == "GetLocale" && tName.Contains('-') ? new RegionInfo(tName).TwoLetterISORegionName : "";
            return (T)tRegion;
        }

        /// <summary>
        /// Unity frees the Java reference here; this stub does nothing.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        /// <summary>
        /// Unity reads the Java static field; this stub returns a new object named after the class
        /// and field.
        /// </summary>
        public T GetStatic<T>(string fieldName)
        {
            return (T)(object)new AndroidJavaObject(className + "." + fieldName);
        }
    }
}
