using UnityEngine;

public static class Util
{
    // UI objects are made with a RectTransform as their transform.
    public static RectTransform CachedRectTransform(GameObject tObject)
    {
        return tObject.transform as RectTransform;
    }

    public static GameObject CachedGameObject(this Transform tTrans)
    {
        return tTrans.gameObject;
    }
}
