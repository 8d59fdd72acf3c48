/*
 * Checks damage to shapes and planes. Shapes are taken from ScoreObjectList_0, and bullets are
 * spawned at a chosen point and stepped once so that they hit. Criticals are pinned to 0 or 100
 * percent, so the HP totals come out exact.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DamageTests : GameTest
{
    /// <summary>
    /// Uses the first shape of list 0 and gives it tHP as both maximum and current HP.
    /// </summary>
    private static ScoreObjectControl Shape(double tHP)
    {
        ScoreObjectControl tShape = Singleton<ScoreObjectManager>.instance.ScoreObjectList_0[0];
        tShape.mMaxHP = tShape.mCurrentHP = tHP;
        return tShape;
    }

    // A 0 percent attacker never lands a critical.
    [Fact]
    public void ZeroCriticalNeverDoublesDamage()
    {
        Play();
        ScoreObjectControl tShape = Shape(1e9);
        Flight_AI tBot = Bot();
        tBot.mCritical = 0;
        for (int i = 0; i < 1000; i++)
        {
            tShape.HitDamage(1, tBot.mAllyNum, tBot);
        }
        // A thousand hits of 1 must cost exactly 1000. A single doubled hit would have made the
        // loss at least 1001.
        Assert.Equal(1e9 - 1000, tShape.mCurrentHP);
    }
}

public class CombatTests : GameTest
{
    /// <summary>
    /// Picks the first shape of list 0 that is not destroyed.
    /// </summary>
    private static ScoreObjectControl Shape()
    {
        return Singleton<ScoreObjectManager>.instance.ScoreObjectList_0.First(o => !o.mIsDestroy);
    }

    /// <summary>
    /// Spawns one bullet from tOwner, heading up, at tAt, then steps once so that its contact is
    /// reported.
    /// </summary>
    private static void Shoot(FlightObjectControl tOwner, int tDamage, Vector3 tAt)
    {
        BulletManager.SpawnBullet(0, tOwner.mAllyNum, tDamage, 0, 0f, Vector3.up, tAt, tOwner);
        Host.Step();
    }

    // The player fires on its own; a bullet damages a shape; a destroyed shape gives its
    // experience and comes back 2 s later.
    [Fact]
    public void BulletsBreakShapesForExperience()
    {
        Play();
        Host.Step();
        Assert.False(Player.mIsCanAttack);
        // Within one step the player has fired on its own, so its cooldown is running: it is above
        // 0.01 and at most mMissileCoolTime.
        Assert.InRange(Player.mCurrentAttackCoolTimer, 0.01f, Player.mMissileCoolTime);

        ScoreObjectControl tShape = Shape();
        Vector3 tAt = new Vector3(0, 200);
        tShape.CachedTransform.position = tAt;
        Player.mCritical = 0;
        // With 25 HP, a hit of 10 leaves 15, and a second hit of 20 then destroys the shape.
        tShape.mCurrentHP = 25;
        Shoot(Player, 10, tAt);
        Assert.Equal(15, tShape.mCurrentHP);
        Assert.True(tShape.mHPGaugeObject.activeSelf);

        int tExp = Player.mGetTotalExp;
        Shoot(Player, 20, tAt);
        Assert.True(tShape.mIsDestroy);
        Assert.False(tShape.mCollider.enabled);
        Assert.Equal(tExp + tShape.mObject_EXP, Player.mGetTotalExp);

        Host.Run(2f);
        Assert.False(tShape.mIsDestroy);
        Assert.True(tShape.mCollider.enabled);
        Assert.Equal(tShape.mMaxHP, tShape.mCurrentHP);
        // The shape comes back at full HP, but not at the point where it was destroyed.
        Assert.NotEqual(tAt, tShape.CachedTransform.position);
    }

    // Bullets hit planes of another ally only; criticals follow the attacker's percent.
    [Fact]
    public void PlaneDamageFriendlyFireAndCriticals()
    {
        Play();
        Flight_AI tTarget = Bot(0);
        Flight_AI tOther = Bot(1);
        Vector3 tAt = new Vector3(0, -200);
        tTarget.CachedTransform.position = tAt;
        tTarget.mMaxHP = tTarget.mCurrentHP = 1000;

        tOther.mCritical = 100;
        Shoot(tOther, 10, tAt);
        // At 100 percent critical the 10 damage is doubled, taking HP from 1000 to 980. At 0
        // percent it goes from 980 to 970. The target's own bullet then leaves it at 970.
        Assert.Equal(980, tTarget.mCurrentHP);
        tOther.mCritical = 0;
        Shoot(tOther, 10, tAt);
        Assert.Equal(970, tTarget.mCurrentHP);
        Shoot(tTarget, 10, tAt);
        Assert.Equal(970, tTarget.mCurrentHP);

        // A shield or the spawn protection takes no damage.
        tTarget.mIsAntiDamage = true;
        tTarget.HitDamage(10, tOther.mAllyNum, tOther);
        tTarget.HitCrashDamage(10, tOther);
        Assert.Equal(970, tTarget.mCurrentHP);
    }

    // A lethal hit on the player marks the killer for the ranking and the minimap.
    [Fact]
    public void KilledPlayerMarksItsKiller()
    {
        Play();
        Host.Run(1f);
        Flight_AI tBot = Bot();
        int tExp = tBot.mGetTotalExp;
        Player.mIsAntiDamage = false;
        Player.HitDamage(100000, tBot.mAllyNum, tBot);
        Assert.True(Player.mIsDestroy);
        Assert.Same(tBot, Cached.mUserKilledByAI);
        // The killer gains five experience for each of the player's levels, and one kill.
        Assert.Equal(tExp + Player.mFlight_Level * 5, tBot.mGetTotalExp);
        Assert.Equal(1, tBot.mKillCount);
    }
}
