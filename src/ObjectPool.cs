using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reuses the instances of a prefab that were given back; a hidden object is not free until then.
/// </summary>
public static class ObjectPool
{
    private static Dictionary<string, Stack<GameObject>> mFreeObjects = new Dictionary<string, Stack<GameObject>>();
    private static Dictionary<GameObject, string> mPrefabNames = new Dictionary<GameObject, string>();

    public static T Spawn<T>(string tName, Vector3 tPosition, Transform tParent)
    {
        GameObject tObject = null;

        if (mFreeObjects.TryGetValue(tName, out Stack<GameObject> tFree))
        {
            // Objects of an unloaded scene are destroyed and equal null.
            while (tObject == null && tFree.Count > 0)
            {
                tObject = tFree.Pop();
            }
        }

        if (tObject == null)
        {
            tObject = Object.Instantiate(Resources.Load<GameObject>(tName), tParent);
            mPrefabNames[tObject] = tName;
        }

        tObject.transform.position = tPosition;
        tObject.SetActive(true);

        return tObject.GetComponent<T>();
    }

    // 풀에 반환
    public static void Despawn(GameObject tObject)
    {
        tObject.SetActive(false);

        string tName = mPrefabNames[tObject];
        if (!mFreeObjects.ContainsKey(tName))
        {
            mFreeObjects[tName] = new Stack<GameObject>();
        }
        mFreeObjects[tName].Push(tObject);
    }
}
