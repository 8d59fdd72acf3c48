using UnityEngine;

/// <summary>
/// One instance per scene, found in the scene on first use.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T mInstance;

    public static T instance
    {
        get
        {
            // A destroyed instance equals null, so a new scene is searched again.
            if (mInstance == null)
            {
                mInstance = FindObjectOfType<T>();
            }
            return mInstance;
        }
    }
}
