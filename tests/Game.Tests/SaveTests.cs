/*
 * Checks that values set in GameManager survive a quit and a relaunch through PlayerPrefs, and how
 * pause and resume save the free-coin timer and take the time spent away off it. Time passes only
 * through Host.Run and Host.Step, so the timer moves by simulated frames.
 */
using System;
using UnityEngine;
using Xunit;

public class SaveTests : GameTest
{
    // Every saved value comes back on the next launch; quit saves.
    [Fact]
    public void EverySavedValueLoads()
    {
        // SetChangeUser_Coin adds to the current coins: the default 250 plus 99 gives the 349 read
        // back.
        GameManager.SetChangeUser_Coin(99);
        GameManager.mUser_FlightOpen[4] = true;
        GameManager.mIsSound_On = false;
        GameManager.mIsControl_Right = true;
        GameManager.mIsMiniMap_On = false;
        GameManager.mUser_BestScore = 11;
        GameManager.mUser_BestKill = 12;
        GameManager.mUser_TotalKill = 13;
        GameManager.mReviewClear = 1;
        GameManager.mFreeCoinTimer = 500;
        GameManager.mIsReadyFreeCoin = 0;
        GameManager.mUser_TotalScore = 14;
        GameManager.mUser_NickName = "Ace";
        // The nickname is saved by its own call; the other values depend on Quit saving them.
        GameManager.SaveData_LastNickName();
        Host.Quit();
        // Launch clears every static first, so each value asserted below has to come from the
        // save.
        Launch();

        Assert.Equal(349, GameManager.GetUser_Coin());
        Assert.Equal(new[] { true, false, false, false, true, false }, GameManager.mUser_FlightOpen);
        Assert.False(GameManager.mIsSound_On);
        Assert.True(GameManager.mIsControl_Right);
        Assert.False(GameManager.mIsMiniMap_On);
        Assert.Equal((11, 12, 13, 1, 14), (GameManager.mUser_BestScore, GameManager.mUser_BestKill, GameManager.mUser_TotalKill, GameManager.mReviewClear, GameManager.mUser_TotalScore));
        Assert.Equal("Ace", GameManager.mUser_NickName);
        Assert.Equal(0, GameManager.mIsReadyFreeCoin);
        // The range allows the timer to have counted down a little before it was saved.
        Assert.InRange(GameManager.mFreeCoinTimer, 490, 500);
        // The exit time is stored as a string and must parse to within one minute of now.
        Assert.InRange(DateTime.Now - DateTime.Parse(GameManager.mExitDataTime), TimeSpan.Zero, TimeSpan.FromMinutes(1));
    }

    // Pause saves and stops the free-coin timer; resume reloads it and takes off the time away.
    [Fact]
    public void PauseAndResume()
    {
        GameManager.mIsReadyFreeCoin = 0;
        GameManager.mFreeCoinTimer = 300;
        Host.Pause(true);
        Assert.False(Singleton<FreeCoinTimerManager>.instance.mIsRunTimer);
        Assert.False(Cached.Camera_AudioListener.enabled);
        // Pause writes the timer and the ready flag at once, while the timer is stopped.
        Assert.Equal(300f, PlayerPrefs.GetFloat("User_FreeCoinTimer"));
        Assert.Equal(0, PlayerPrefs.GetInt("User_ReadyFreeCoin"));

        // Backdating the exit time by 100 s and zeroing the in-memory timer shows that resume
        // reloads the saved 300 and subtracts the time away, giving about 200.
        PlayerPrefs.SetString("User_ExitDataTime", DateTime.Now.AddSeconds(-100).ToString());
        GameManager.mFreeCoinTimer = 0;
        Host.Pause(false);
        Host.Step();
        Assert.True(Cached.Camera_AudioListener.enabled);
        Assert.True(Singleton<FreeCoinTimerManager>.instance.mIsRunTimer);
        Assert.InRange(GameManager.mFreeCoinTimer, 198, 201);
    }

    // The free-coin wait counts down to ready.
    [Fact]
    public void FreeCoinTimerEndsReady()
    {
        GameManager.mIsReadyFreeCoin = 0;
        GameManager.mFreeCoinTimer = 2;
        // With 2 s left the flag is still 0 after 1 s; after 2.1 s it turns to 1 and the timer
        // reads exactly 0.
        Host.Run(1f);
        Assert.Equal(0, GameManager.mIsReadyFreeCoin);
        Host.Run(1.1f);
        Assert.Equal(1, GameManager.mIsReadyFreeCoin);
        Assert.Equal(0, GameManager.mFreeCoinTimer);
    }
}
