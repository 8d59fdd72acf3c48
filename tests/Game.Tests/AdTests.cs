/*
 * Checks the rewarded ads through AdManager. With no result set, no ad is ready, and showing any
 * of the three kinds leaves the coins, the main window and the player list as they were. After
 * SetResultForTest(Finished), kind 0 pays the free coins and restarts their timer, kind 2 starts a
 * match with the selected plane, and kind 1 pays the match's coins again.
 */
using UnityEngine.Monetization;
using Xunit;

public class AdTests : GameTest
{
    // Unpaid, no ad is ready and nothing is granted.
    [Fact]
    public void UnpaidAdsGrantNothing()
    {
        Assert.False(Scene.AdManager.IsReadyRewardAD_Unity());
        for (int i = 0; i < 3; i++)
        {
            Scene.AdManager.Show_RewardAD(i);
        }
        Assert.Equal(250, GameManager.GetUser_Coin());
        Assert.True(UIWindowMain.instance.mIsOpen);
        Assert.Empty(GameManager.mUserList);
    }

    // A finished view grants free coins, the match's coins again, or a trial plane.
    [Fact]
    public void FinishedAdsGrantTheirRewards()
    {
        Monetization.SetResultForTest(ShowResult.Finished);
        Scene.AdManager.Show_RewardAD(0);
        // The wallet goes from 250 to 350, so the free-coin reward is 100 here.
        Assert.Equal(350, GameManager.GetUser_Coin());
        Assert.Equal(0, GameManager.mIsReadyFreeCoin);
        Assert.Equal(UIWindowFreeCoin.instance.mFreeCoinWaitTime, GameManager.mFreeCoinTimer);

        UIWindowMain.instance.Btn_SelectFlight(5);
        Scene.AdManager.Show_RewardAD(2);
        Assert.False(UIWindowMain.instance.mIsOpen);
        Assert.Equal(5, Player.mFlightType_Category);

        Player.mGetTotalCoin = 7;
        UIWindowResult.instance.InitWindow();
        Assert.Equal(357, GameManager.GetUser_Coin());
        Assert.Equal(0, GameManager.mActor_FlightType);
        // 357 plus 7 once gives 364, so a second view of kind 1 pays nothing.
        Scene.AdManager.Show_RewardAD(1);
        Scene.AdManager.Show_RewardAD(1);
        Assert.Equal(364, GameManager.GetUser_Coin());
    }
}
