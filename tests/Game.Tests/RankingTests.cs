using UnityEngine;
using Xunit;

public class RankingTests : GameTest
{
    // The top five with scores; the player's own row in its place with its frame; the
    // leader's crown and the killer's skull.
    [Fact]
    public void PlayerInTheTopFive()
    {
        GameManager.mUser_NickName = "Ace";
        Play();
        // Frozen, so that no score changes after the ranking is drawn.
        GameManager.mTimeScale = 0;
        Player.GetScore(100000, false);
        Flight_AI tKiller = Bot(3);
        Cached.mUserKilledByAI = tKiller;
        Host.Run(2f);

        Assert.Equal("Ace", Cached.mRanking_NickName[0].text);
        Assert.Equal(Game.ScoreToString(Player.mGetTotalExp), Cached.mRanking_Score[0].text);
        Assert.True(Cached.mRanking_MyFrame[0].activeSelf);
        Assert.False(Cached.mRanking_MyFrame[4].activeSelf);
        Assert.Equal("5", Cached.mRanking_5_Number.text);
        Assert.Equal(1f, Cached.mRanking_Gauge[0].fillAmount);
        Assert.Same(Cached.mFlight_RankIcon[0], Player.mFlight_Profile_Icon.sprite);
        Assert.Same(Cached.mFlight_RankIcon[1], tKiller.mFlight_Profile_Icon.sprite);
        Assert.Null(Bot(4).mFlight_Profile_Icon.sprite);
    }

    // Fifth or lower, the last row is the player's, numbered with its real place.
    [Fact]
    public void PlayerBelowTheTopFour()
    {
        Play();
        GameManager.mTimeScale = 0;
        Flight_AI tTop = Bot(9);
        for (int i = 0; i < 10; i++)
        {
            Bot(i).GetScore((i + 1) * 1000, false);
        }
        Host.Run(2f);

        Assert.Equal(Player.mObject_NickName, Cached.mRanking_NickName[4].text);
        Assert.Equal(Game.ScoreToString(Player.mGetTotalExp), Cached.mRanking_Score[4].text);
        Assert.Equal((GameManager.mUserList.IndexOf(Player) + 1).ToString(), Cached.mRanking_5_Number.text);
        Assert.True(int.Parse(Cached.mRanking_5_Number.text) > 10);
        Assert.True(Cached.mRanking_MyFrame[4].activeSelf);
        Assert.False(Cached.mRanking_MyFrame[0].activeSelf);
        Assert.Equal(tTop.mObject_NickName, Cached.mRanking_NickName[0].text);
    }

    [Fact]
    public void ScoreToStringShowsThousands()
    {
        Assert.Equal("1000", Game.ScoreToString(1000));
        Assert.Equal("12.35K", Game.ScoreToString(12345));
    }
}
