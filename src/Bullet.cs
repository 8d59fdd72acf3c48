/*
 * Moves a pooled missile along a fixed normalized direction, scaled by GameManager's game delta
 * time, and despawns it when its timer runs out or when it hits something. A plane of a different
 * ally that is not destroyed takes the damage, credited to the owner, as does any score shape
 * whatever its ally. InitBullet has to be called after every spawn, because it resets the timer.
 */
using UnityEngine;

/// <summary>
/// A missile: flies straight for its life time, hits the first plane of another ally or shape it
/// touches, and goes back to the pool.
/// </summary>
public class Bullet : ObjectBase
{
    public enum BULLET_TYPE
    {
        NORMAL
    }

    public enum BULLET_MOVE_TYPE
    {
        NOMAL
    }

    public float mLifeTime = 2f;    // 비행 시간

    private int mMoveType;
    private int mAllyNum;
    private int mDamage;
    private float mSpeed;
    private float mTimer;
    private Vector3 mDirection;
    private FlightObjectControl mOwner;

    public void InitBullet(int tAllyNum, int tDamage, int tMoveType, float tSpeed, Vector3 tDirection, FlightObjectControl tOwner)
    {
        mAllyNum = tAllyNum;
        mDamage = tDamage;
        mMoveType = tMoveType;
        mSpeed = tSpeed;
        // Normalizing means speed alone sets the distance flown: a speed of 10 over the default
        // life of 2 covers 20 units.
        mDirection = tDirection.normalized;
        mOwner = tOwner;
        mTimer = mLifeTime;
    }

    private void Update()
    {
        if (mMoveType == (int)BULLET_MOVE_TYPE.NOMAL)
        {
            CachedTransform.Translate(mDirection * mSpeed * GameManager.mGameDeltaTime, Space.World);
        }

        mTimer -= GameManager.mGameDeltaTime;
        if (mTimer <= 0)
        {
            ObjectPool.Despawn(gameObject);
        }
    }

    private void OnTriggerEnter2D(Collider2D tCol)
    {
        if (tCol.gameObject.CompareTag("Flight"))
        {
            FlightObjectControl tFlight = tCol.gameObject.GetComponentInParent<FlightObjectControl>();
            // A plane of the same ally, or one already destroyed, is passed through, and the
            // bullet keeps flying.
            if (tFlight.mAllyNum != mAllyNum && !tFlight.mIsDestroy)
            {
                tFlight.HitDamage(mDamage, mAllyNum, mOwner);
                ObjectPool.Despawn(gameObject);
            }
        }
        else if (tCol.gameObject.CompareTag("ScoreObject"))
        {
            // Shapes are hit without any ally check.
            tCol.gameObject.GetComponentInParent<ScoreObjectControl>().HitDamage(mDamage, mAllyNum, mOwner);
            ObjectPool.Despawn(gameObject);
        }
    }
}
