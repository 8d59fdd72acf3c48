/*
 * Rotates mShieldTrans by mRotateSpeed every frame, so the actual spin speed depends on the frame
 * rate.
 */
using UnityEngine;

public class ShieldRotate : MonoBehaviour
{
    public Transform mShieldTrans;

    public Vector3 mRotateSpeed;

    private void Update()
    {
        // 회전
        mShieldTrans.Rotate(mRotateSpeed);
    }
}
