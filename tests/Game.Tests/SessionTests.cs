using System.Linq;
using UnityEngine;
using Xunit;

public class SessionTests : GameTest
{
    // Every game over reports the play time since the start or the retry.
    [Fact]
    public void EveryGameOverReportsItsPlayTime()
    {
        Play();
        Host.Run(2f);
        UIWindowResult.instance.InitWindow();
        UIWindowResult.instance.Btn_Retry();
        Host.Run(4f);
        UIWindowResult.instance.InitWindow();

        var tEvents = UnityEngine.Analytics.Analytics.events.Where(e => e.Key == "game over").Select(e => (int)e.Value["playtime"]).ToList();
        Assert.Equal(new[] { 5, 4 }, tEvents);
    }

    // On resume the audio listener follows the sound option.
    [Fact]
    public void ResumeKeepsSoundOff()
    {
        PlayerPrefs.SetInt("Option_Sound", 0);
        Launch();
        Host.Pause(true);
        Host.Pause(false);
        Assert.False(Cached.Camera_AudioListener.enabled);
    }

    // The typed nickname names the player's plane and is saved; buttons click.
    [Fact]
    public void NicknameAndButtonSound()
    {
        Scene.NickNameInput.SetText("Ace");
        Game.SetUser_NickName(Scene.NickNameInput);
        Game.Btn_SoundPlay();
        Play();

        Assert.Equal("Ace", Player.mFlight_Profile_NickName.text);
        Assert.Equal("Ace", PlayerPrefs.GetString("LastNickName"));
        Assert.Equal("mButton_Clip", Singleton<SoundManager>.instance.mEffectSource.played[0].name);
    }

    // Signing in reports the achievements already earned.
    [Fact]
    public void SignInReportsEarnedAchievements()
    {
        PlayerPrefs.SetInt("First", 1);
        PlayerPrefs.SetInt("User_TotalKill", 30);
        PlayerPrefs.SetInt("UserData_FlightOpen_2", 1);
        Launch();

        Assert.True(GameManager.mIsGoogleLogin);
        Assert.Equal(new[] { "YOUR_ACHIEVEMENT_ID_KILL_1", "YOUR_ACHIEVEMENT_ID_KILL_25", "YOUR_ACHIEVEMENT_ID_FLIGHT_2" }, Social.reported);
    }
}
