/*
 * Builds bare components on inactive game objects and checks the older SOControl shape and the
 * FlightObject damage paths against an ActorControl that collects score and experience. Each test
 * sets fields by hand, then switches the object on and drives it with direct calls and simulated
 * time.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OldBranchTests : GameTest
{
    private static T Make<T>() where T : Component, new()
    {
        GameObject tObject = new GameObject(typeof(T).Name);
        // Awake and OnEnable of a component added to an inactive object wait until it is
        // activated, so the test's fields are in place before they run.
        tObject.SetActive(false);
        return tObject.AddComponent<T>();
    }

    // The older SOControl shape hands score and experience to an ActorControl, and
    // resets 2 s after being destroyed.
    [Fact]
    public void SOControlScoresToActor()
    {
        ActorControl tActor = Make<ActorControl>();
        SOControl tShape = Make<SOControl>();
        tShape.mHPGaugeObject = new GameObject("Gauge");
        tShape.mHPGauge = tShape.mHPGaugeObject.AddComponent<Image>();
        tShape.mScoreObjectAnimator = tShape.gameObject.AddComponent<Animator>();
        tShape.mCollider = tShape.gameObject.AddComponent<CircleCollider2D>();
        tShape.mObject_MaxHP = 40;
        tShape.mObject_Score = 7;
        tShape.mObject_EXP = 5;
        tShape.gameObject.SetActive(true);
        tShape.SpawnScoreObject(2);
        Assert.Equal(1.4f, tShape.CachedTransform.localScale.x, 3);

        // 10 damage out of 40 HP leaves three quarters, shown as a 0.75 gauge.
        tShape.CalDamage(10, tActor);
        Assert.Equal(0.75f, tShape.mHPGauge.fillAmount);
        Assert.True(tShape.mIsHitAni);
        // The remaining 30 kills the shape, which pays its score of 7 and experience of 5 to the
        // actor.
        tShape.CalDamage(30, 0.5f, tActor);
        Assert.True(tShape.mIsDead);
        Assert.Equal((7, 5), (tActor.mGetTotalScore, tActor.mGetTotalExp));
        // A further hit on the dead shape must not pay the actor again.
        tShape.CalDamage(30, tActor);
        Assert.Equal(7, tActor.mGetTotalScore);

        // 2.1 s is just past the 2 s reset, after which HP is back to 40 and the ReStart state
        // plays.
        Host.Run(2.1f);
        Assert.False(tShape.mIsDestroy);
        Assert.Equal(40, tShape.mObject_NowHP);
        Assert.Equal("ReStart", tShape.mScoreObjectAnimator.state);
    }

    // FlightObject ignores its own side's missiles, rewards its killer, and trades a
    // crash once per 0.2 s.
    [Fact]
    public void FlightObjectDamageToActor()
    {
        ActorControl tActor = Make<ActorControl>();
        FlightObject tFlight = Make<FlightObject>();
        tFlight.mHPGauge = tFlight.gameObject.AddComponent<Image>();
        tFlight.gameObject.SetActive(true);
        tFlight.mMaxHP = tFlight.mCurrentHP = 100;
        tFlight.mFlight_Num = 3;
        tFlight.mFlight_Level = 4;

        // The side argument 3 equals mFlight_Num, so the 50 damage is dropped.
        tFlight.HitDamage(50, 3, tActor);
        Assert.Equal(100, tFlight.mCurrentHP);
        // Two crashes of 30 inside 0.2 s count once, leaving 70 rather than 40.
        tFlight.HitDamage(30, 0.2f, null, tActor);
        tFlight.HitDamage(30, 0.2f, null, tActor);
        Assert.Equal(70, tFlight.mCurrentHP);
        // Waiting 0.25 s lets the next hit through; 70 takes the last of the HP and the level-4
        // plane pays 40 score and 40 experience.
        Host.Run(0.25f);
        tFlight.HitDamage(70, 1, tActor);
        Assert.Equal(0, tFlight.mCurrentHP);
        Assert.Equal((40, 40), (tActor.mGetTotalScore, tActor.mGetTotalExp));
    }
}
