using UnityEngine;

/// <summary>
/// The camera rig: follows its target each frame.
/// </summary>
public class CameraFollowObject : Singleton<CameraFollowObject>
{
    public Transform mTargetTransform;

    private void Update()
    {
        if (mTargetTransform != null)
        {
            transform.position = mTargetTransform.position;
        }
    }
}
