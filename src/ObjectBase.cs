/*
 * Gives each script its Transform, looked up once through the transform property and then reused.
 */
using UnityEngine;

public class ObjectBase : MonoBehaviour
{
    private Transform mCachedTransform;

    public Transform CachedTransform
    {
        get
        {
            if (mCachedTransform == null)
            {
                mCachedTransform = transform;
            }
            return mCachedTransform;
        }
    }
}
