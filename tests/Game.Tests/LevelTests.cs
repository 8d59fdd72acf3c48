/*
 * Feeds experience to the player through GetScore and checks level, skill points, HUD and
 * achievements, including gains that cross several levels at once and a kill's split between score
 * and experience. The tests treat LevelUp_EXP[i] as the total experience at which level i + 1
 * begins.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    private static int[] Exp => Singleton<StatData>.instance.LevelUp_EXP;

    // One gain passes several levels; the HUD, skill points, skill-up menu, grade and
    // achievements follow.
    [Fact]
    public void OneGainPassesSeveralLevels()
    {
        Play();
        // Brings the total to halfway between Exp[4] and Exp[5]: level 5, four points for the four
        // levels gained, and a gauge of 0.5.
        Player.GetScore(Exp[4] + (Exp[5] - Exp[4]) / 2 - Player.mGetTotalExp, false);

        Assert.Equal(5, Player.mFlight_Level);
        Assert.Equal(4, Player.mSkill_Point);
        Assert.Equal("Lv. 5", Cached.mUserLevel_Text.text);
        Assert.Equal("SKILL POINT : 4", Cached.mUserSkillPoint_Text.text);
        Assert.Equal(0.5f, Cached.mUserExp_Gauge.fillAmount, 2);
        Assert.True(Cached.mSkillUP_Menu.activeSelf);
        Assert.Equal(1, Cached.mSkillUp_OpenAni.playCount);
        Assert.False(Cached.mRankingBtn.activeSelf);
        Assert.False(Cached.mExpFrame.activeSelf);

        Player.GetScore(Exp[14] - Player.mGetTotalExp, false);
        Assert.Equal(15, Player.mFlight_Level);
        Assert.Equal(1, Player.mFlight_Grade);
        Assert.Contains("ACHIEVEMENT_ID_TYPE0_LV15", Social.reported);
        // The open animation is expected to have played only once, although more points arrived
        // while the menu was already open.
        Assert.Equal(1, Cached.mSkillUp_OpenAni.playCount);

        // 100000 is enough to reach the cap of level 45, where the gauge reads full.
        Player.GetScore(100000, false);
        Assert.Equal(45, Player.mFlight_Level);
        Assert.True(Player.mIsMaxLevel);
        Assert.Equal(3, Player.mFlight_Grade);
        Assert.Equal(1f, Cached.mUserExp_Gauge.fillAmount);
    }

    // A kill gives half its value as experience, the kill banner and the kill achievement.
    [Fact]
    public void KillGivesHalfExperience()
    {
        Play();
        int tExp = Player.mGetTotalExp;
        int tScore = GameManager.mUser_TotalScore;
        Player.GetScore(15, true, "Bolt");
        // A kill worth 15 adds 7 experience, half of 15 rounded down, while all 15 go to the total
        // score.
        Assert.Equal(tExp + 7, Player.mGetTotalExp);
        Assert.Equal(tScore + 15, GameManager.mUser_TotalScore);
        Assert.Equal(1, Player.mKillCount);
        Assert.Equal("Bolt", Cached.mKilledNickName.text);
        Assert.Equal("KilledAni", Cached.mKilledAnimator.state);
        Assert.Contains("ACHIEVEMENT_ID_KILL_1", Social.reported);
        Assert.Equal(1, PlayerPrefs.GetInt("User_TotalKill"));
    }
}
