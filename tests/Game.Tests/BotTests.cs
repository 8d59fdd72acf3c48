/*
 * Follows one bot through a match on the test host. It must move more than 1.5 units in a quarter
 * second, and after another second most bots must be unable to attack. Enough experience for level
 * 11 has its ten points spent at once. A crash with both immunities off destroys it until
 * mReSpawnTime passes, and it then restarts at level 1 with full HP.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BotTests : GameTest
{
    // Bots fly and fire; a level-up spends its points on skills; a destroyed bot starts
    // again at level 1 a few seconds later.
    [Fact]
    public void BotsFlyFightLevelAndRespawn()
    {
        Play();
        Flight_AI tBot = Bot();
        // A million HP keeps the bot alive through the first second of the match's fire.
        tBot.mCurrentHP = 1e6;
        Vector3 tFrom = tBot.CachedTransform.position;
        Host.Run(0.25f);
        Assert.True(Vector3.Distance(tFrom, tBot.CachedTransform.position) > 1.5f);
        Host.Run(1f);
        Assert.True(GameManager.mUserList.Count(f => f is Flight_AI && !f.mIsCanAttack) > 15);

        // Adding the gap to LevelUp_EXP[10] lands exactly on level 11, which is ten levels above 1
        // and so gives ten points to spend.
        tBot.GetScore(Singleton<StatData>.instance.LevelUp_EXP[10] - tBot.mGetTotalExp, false);
        Assert.Equal(11, tBot.mFlight_Level);
        Assert.Equal(0, tBot.mSkill_Point);
        Assert.Equal(10, tBot.mSkillLevel.Sum());
        Assert.Equal(tBot.mStatData.MaxHP[tBot.mSkillLevel[1]], tBot.mMaxHP);

        tBot.mIsAntiDamage = tBot.mIsAntiCrashDamage = false;
        tBot.HitCrashDamage(int.MaxValue, Player);
        Assert.True(tBot.mIsDestroy);
        Assert.False(tBot.mHPGaugeObject.activeSelf);
        Assert.Equal("DoDestroy", tBot.mObjectAnimator.state);
        Host.Run(tBot.mReSpawnTime);
        Assert.False(tBot.mIsDestroy);
        Assert.Equal(1, tBot.mFlight_Level);
        Assert.Equal(tBot.mMaxHP, tBot.mCurrentHP);
        Assert.Equal("ReStart", tBot.mObjectAnimator.state);
    }
}
