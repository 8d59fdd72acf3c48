using UnityEngine;
using Xunit;

public class DamageTests : GameTest
{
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
        Assert.Equal(1e9 - 1000, tShape.mCurrentHP);
    }
}
