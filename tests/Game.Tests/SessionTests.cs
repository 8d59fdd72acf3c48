using System.Linq;
using UnityEngine;
using Xunit;

public class SessionTests : GameTest
{
    // Job 20: every game over reports the play time since the start or the retry.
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

    // Job 15: on resume the audio listener follows the sound option.
    [Fact]
    public void ResumeKeepsSoundOff()
    {
        PlayerPrefs.SetInt("Option_Sound", 0);
        Launch();
        Host.Pause(true);
        Host.Pause(false);
        Assert.False(Cached.Camera_AudioListener.enabled);
    }
}
