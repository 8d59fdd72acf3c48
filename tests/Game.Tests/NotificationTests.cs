using System;
using Assets.SimpleAndroidNotifications;
using UnityEngine;
using Xunit;

public class NotificationTests : GameTest
{
    // Going to the background leaves one reminder, at 18:00 three days on.
    [Fact]
    public void PauseSchedulesOneReminder()
    {
        Host.Pause(true);
        Host.Pause(false);
        Host.Pause(true);

        NotificationParams tReminder = Assert.Single(NotificationManager.scheduled);
        Assert.Equal(LanguageScript.mDialog[6], tReminder.Message);
        Assert.InRange(tReminder.Delay.TotalDays, 2.25, 3.75);
        Assert.Equal(18, (DateTime.Now + tReminder.Delay).AddSeconds(30).Hour);
    }

    // A toast goes through the Android plugin.
    [Fact]
    public void ToastGoesToTheDevice()
    {
        Game.ToastMessage("hello");
        Assert.Equal("hello", Assert.Single(AndroidJavaObject.toasts));
    }
}
