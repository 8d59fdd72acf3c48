/*
 * Checks what follows the player's death. At low level the result window opens with the score,
 * kills and coins. Above level 5, continue costs coins and revives with kept experience, and
 * giving up shows the result. Dead_To_ReStart opens the windows at once, and retry builds a fresh
 * match of 26 planes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DeathTests : GameTest
{
    /// <summary>
    /// Drops the player's shield, hits it for a million from the first bot, then runs 0.2 s so that
    /// the window can open.
    /// </summary>
    private static void Die()
    {
        Player.mIsAntiDamage = false;
        Player.HitDamage(1000000, Bot().mAllyNum, Bot());
        Host.Run(0.2f);
    }

    // Up to level 5, death opens the result window.
    [Fact]
    public void LowLevelDeathShowsTheResult()
    {
        Play();
        // Topping the total up to exactly 120 gives a score of 120, which is still low enough for
        // the result window.
        Player.GetScore(120 - Player.mGetTotalExp, false);
        Player.mKillCount = 2;
        Player.mGetTotalCoin = 3;
        Die();

        Assert.True(UIWindowResult.instance.mIsOpen);
        Assert.False(UIWindowContinueMsg.instance.mIsOpen);
        Assert.Equal("120", UIWindowResult.instance.mScore_Text.text);
        Assert.Equal("2", UIWindowResult.instance.mKill_Text.text);
        Assert.Equal(120, GameManager.mUser_BestScore);
        Assert.Equal(2, PlayerPrefs.GetInt("User_BestKill"));
        // The 250 starting coins plus the match's 3 make 253, which is saved and shown on label 1.
        Assert.Equal(253, GameManager.GetUser_Coin());
        Assert.Equal("253", Cached.mUserCoin_Text[1].text);
    }

    // Above level 5, continue pays its price and revives with half the experience, the
    // level, grade and skill points it gives.
    [Fact]
    public void ContinueRevivesWithKeptExperience()
    {
        Play();
        int[] tExp = Singleton<StatData>.instance.LevelUp_EXP;
        // LevelUp_EXP[39] lifts the player far above level 5. One point is spent so that the reset
        // of skills on continue can be seen.
        Player.GetScore(tExp[39] - Player.mGetTotalExp, false);
        Game.SkillUP_Btn_1();
        Die();
        Assert.True(UIWindowContinueMsg.instance.mIsOpen);
        Assert.False(UIWindowResult.instance.mIsOpen);

        UIWindowContinueMsg.instance.Btn_Continue();
        // Half the experience is kept, rounded down. The level is the count of thresholds at or
        // below it; for example, thresholds 0, 10 and 30 with 25 kept give level 2.
        int tKept = tExp[39] / 2;
        int tLevel = tExp.Count(e => e <= tKept);
        Assert.False(UIWindowContinueMsg.instance.mIsOpen);
        // 250 down to 150 means one continue costs 100.
        Assert.Equal(150, GameManager.GetUser_Coin());
        Assert.Equal(1, GameManager.mContinueCount);
        Assert.False(Player.mIsDestroy);
        Assert.Equal(tKept, Player.mGetTotalExp);
        Assert.Equal(tLevel, Player.mFlight_Level);
        Assert.Equal(tLevel < 30 ? 1 : 2, Player.mFlight_Grade);
        // Every level above 1 gives one point, and all of them are unspent because the skills were
        // reset to 0.
        Assert.Equal(tLevel - 1, Player.mSkill_Point);
        Assert.All(Player.mSkillLevel, l => Assert.Equal(0, l));
        Assert.Equal(Player.mStatData.MaxHP[0], Player.mCurrentHP);
        Assert.True(Cached.mSkillUP_Menu.activeSelf);
        Assert.True(Player.mIsAntiDamage);

        // Short of coins a toast, and the window stays; giving up shows the result.
        GameManager.SetChangeUser_Coin(-GameManager.GetUser_Coin());
        Die();
        UIWindowContinueMsg.instance.Btn_Continue();
        Assert.True(UIWindowContinueMsg.instance.mIsOpen);
        Assert.Equal(LanguageScript.mDialog[0], AndroidJavaObject.toasts.Last());
        UIWindowContinueMsg.instance.Btn_GiveUp();
        Assert.False(UIWindowContinueMsg.instance.mIsOpen);
        Assert.True(UIWindowResult.instance.mIsOpen);
    }

    // Dead_To_ReStart opens the same windows at once.
    [Fact]
    public void DeadToReStartOpensTheWindowAtOnce()
    {
        Play();
        // No host run is needed: the window is open straight after the call.
        Player.Dead_To_ReStart();
        Assert.True(UIWindowResult.instance.mIsOpen);
        Assert.False(Player.mAI_ContactArea.activeSelf);
    }

    // Retry removes the dead player and starts again with a new plane and reset bots.
    [Fact]
    public void RetryStartsANewMatch()
    {
        Play();
        // The bot gains experience first, so that the check that every plane is back at level 1
        // means something.
        Bot().GetScore(1000, false);
        Flight_User tOld = Player;
        Die();
        UIWindowResult.instance.Btn_Retry();

        Assert.False(UIWindowResult.instance.mIsOpen);
        Assert.NotSame(tOld, Player);
        Assert.DoesNotContain(tOld, GameManager.mUserList);
        Assert.False(tOld.gameObject.activeSelf);
        Assert.Equal(26, GameManager.mUserList.Count);
        Assert.All(GameManager.mUserList, f => Assert.Equal(1, f.mFlight_Level));
        Assert.Equal(0, Player.mAllyNum);
        Host.Run(5.1f);
        // The old player compares equal to null once destroyed, as Unity objects do, and that
        // happens within 5.1 s of the retry.
        Assert.True(tOld == null);
    }
}
