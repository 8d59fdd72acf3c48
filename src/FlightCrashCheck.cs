/*
 * Relays 2D trigger contacts from this collider to the flight control in mFlight, choosing the
 * action by the other object's tag. Nothing happens while that flight is destroyed or ignoring
 * crash damage. Score objects and other flights trade body damage in both directions. Coins are
 * collected for the flight's ally number. Walls and the user area are passed on to ContactWall and
 * TracingUser.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class FlightCrashCheck : MonoBehaviour
{
    // 충돌 시 호출할 Flight
    public FlightObjectControl mFlight;

    /// <summary>
    /// Contacts with any other tag, or with no tag, fall through every branch and are ignored.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D tCol)
    {
        // 파괴상태가 아니고
        // 충돌우회 스킬 상태가 아니면
        if (!mFlight.mIsDestroy && !mFlight.mIsAntiCrashDamage)
        {
            // 닿은 것이 점수오브젝트이면
            if (tCol.gameObject.CompareTag("ScoreObject"))
            {
                // 충돌한 점수 오브젝트 컨트롤 가져옴
                mFlight.mCrashScoreObjectControl = tCol.gameObject.GetComponentInParent<ScoreObjectControl>();

                // 충돌데미지 전달
                mFlight.mCrashScoreObjectControl.HitCrashDamage(mFlight.mBodyDamage, 
                    mFlight, null);
                // The other side is hit first with this flight's body damage, then this flight
                // takes the other's, with each side passing the other's control as the source.
                mFlight.HitCrashDamage(mFlight.mCrashScoreObjectControl.mBodyDamage, 
                    mFlight.mCrashScoreObjectControl, null);
            }
            // 닿은 것이 Flight이면
            else if (tCol.gameObject.CompareTag("Flight"))
            {
                // 충돌한 Flight 컨트롤 가져옴
                mFlight.mCrashFlightObjectControl = tCol.gameObject.GetComponentInParent<FlightObjectControl>();

                // 충돌데미지 전달
                mFlight.mCrashFlightObjectControl.HitCrashDamage(mFlight.mBodyDamage,
                    mFlight, null);
                mFlight.HitCrashDamage(mFlight.mCrashFlightObjectControl.mBodyDamage,
                    mFlight.mCrashFlightObjectControl, null);
            }
            else if(tCol.gameObject.CompareTag("Coin"))
            {
                tCol.gameObject.GetComponentInParent<CoinObjectControl>().Get_Coin(mFlight.mAllyNum);
            }
            else if(tCol.gameObject.CompareTag("Wall"))
            {
                mFlight.ContactWall();
            }
            else if(tCol.gameObject.CompareTag("UserArea"))
            {
                mFlight.TracingUser();
            }
        }
    }
}
