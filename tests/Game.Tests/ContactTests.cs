/*
 * Checks contacts between planes and coins, walls and the player's area. Bots are made inert so
 * that each change of HP or heading has a single cause. Each test moves objects by hand and then
 * steps the host, so that Physics2D sees the new overlaps and sends OnTriggerEnter2D.
 */
using UnityEngine;
using Xunit;

public class ContactTests : GameTest
{
    /// <summary>
    /// Places bot tIndex at tAt and makes it inert. Cooldowns far in the future stop it firing or
    /// using a skill, 1000 HP with no regeneration keeps the HP sums exact, and clearing crash
    /// immunity lets the first touch count.
    /// </summary>
    private static Flight_AI Still(int tIndex, Vector3 tAt)
    {
        Flight_AI tBot = Bot(tIndex);
        tBot.CachedTransform.position = tAt;
        tBot.mCurrentAttackCoolTimer = 1e9f;
        tBot.mCurrentSkillCoolTimer = 1e9f;
        tBot.mMaxHP = tBot.mCurrentHP = 1000;
        tBot.mHPRegen = 0;
        tBot.mIsAntiCrashDamage = false;
        return tBot;
    }

    // Two planes that touch trade their body damage once, then 0.2 s of immunity.
    [Fact]
    public void CrashTradesBodyDamageOnce()
    {
        Play();
        GameManager.mTimeScale = 0;
        Flight_AI a = Still(0, new Vector3(0, 200));
        Flight_AI b = Still(1, new Vector3(0, 201));
        // The bots are one unit apart, so a single step delivers the crash to both: each loses the
        // other's body damage.
        Host.Step();
        Assert.Equal(1000 - b.mBodyDamage, a.mCurrentHP);
        Assert.Equal(1000 - a.mBodyDamage, b.mCurrentHP);
        Assert.True(a.mIsAntiCrashDamage);

        // After a second the immunity has run out, yet HP has not changed. This is because
        // Physics2D reports a pair only when it starts to overlap, not while it stays in contact.
        Host.Run(1f);
        Assert.Equal(1000 - b.mBodyDamage, a.mCurrentHP);
        Assert.False(a.mIsAntiCrashDamage);
        // Of two direct hits in a row only the first lands, because it turns the immunity back on,
        // leaving 1000 - 10 - body damage.
        a.HitCrashDamage(10, b);
        a.HitCrashDamage(10, b);
        Assert.Equal(990 - b.mBodyDamage, a.mCurrentHP);
    }

    // Coins go to the player's count only and move on; a wall turns a bot back; a bot
    // entering the player's area chases it.
    [Fact]
    public void CoinsWallsAndChasing()
    {
        Play();
        Player.mMaxHP = Player.mCurrentHP = 1e9;
        int tCoins = Player.mGetTotalCoin;
        CoinObjectControl tCoin = Object.FindObjectOfType<CoinObjectControl>();
        // The coin is placed on the player, so one step counts it once and moves it more than 2
        // units away.
        tCoin.CachedTransform.position = Player.CachedTransform.position;
        Host.Step();
        Assert.Equal(tCoins + 1, Player.mGetTotalCoin);
        Assert.True(Vector3.Distance(tCoin.CachedTransform.position, Player.CachedTransform.position) > 2f);
        // Taking the coin with a bot's ally number leaves the player's count unchanged.
        tCoin.Get_Coin(Bot().mAllyNum);
        Assert.Equal(tCoins + 1, Player.mGetTotalCoin);

        // Only the player and two bots, and no shapes, so that no crash makes a plane immune.
        Flight_AI tWall = Still(0, new Vector3(-149, 50));
        Flight_AI tChaser = Still(1, new Vector3(60, 0));
        foreach (FlightObjectControl tFlight in GameManager.mUserList)
        {
            tFlight.gameObject.SetActive(tFlight == Player || tFlight == tWall || tFlight == tChaser);
        }
        ScoreObjectManager tShapes = Singleton<ScoreObjectManager>.instance;
        tShapes.gameObject.SetActive(false);
        foreach (var tList in new[] { tShapes.ScoreObjectList_0, tShapes.ScoreObjectList_1, tShapes.ScoreObjectList_2, tShapes.ScoreObjectList_3, tShapes.ScoreObjectList_4 })
        {
            tList.ForEach(o => o.gameObject.SetActive(false));
        }
        // The player is parked far away and cannot move, so it does not draw the wall bot.
        Player.CachedTransform.position = new Vector3(100, -100);
        Player.mMaxMoveSpeed = 0;
        // This rotation points the bot's head toward -x, right beside x = -149. After two seconds
        // its head must point toward +x instead.
        tWall.mpFlightTrans.rotation = Quaternion.LookRotation(Vector3.forward, -Vector3.right);
        Host.Run(2f);
        Assert.True(tWall.mpFlightHeadTrans.position.x > tWall.mpFlightTrans.position.x);

        Player.CachedTransform.position = Vector3.zero;
        tChaser.CachedTransform.position = new Vector3(60, 0);
        tChaser.mpFlightTrans.rotation = Quaternion.LookRotation(Vector3.forward, Vector3.up);
        // The step at x = 60 records the pair as apart. Moving the bot to x = 15 then makes a new
        // overlap, which is reported as an enter.
        Host.Step();
        tChaser.CachedTransform.position = new Vector3(15, 0);
        Host.Run(1f);
        Vector3 tToPlayer = (Player.CachedTransform.position - tChaser.CachedTransform.position).normalized;
        // A dot product above 0.9 means the heading is within about 26 degrees of the direction to
        // the player.
        Assert.True(Vector3.Dot(tToPlayer, (tChaser.mpFlightHeadTrans.position - tChaser.mpFlightTrans.position).normalized) > 0.9f);
    }
}
