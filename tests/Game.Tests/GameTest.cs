using System;
using System.IO;
using System.Reflection;
using Assets.SimpleAndroidNotifications;
using UnityEngine;
using UnityEngine.Monetization;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a fresh launch of the example's scene on an empty save.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt"));
        PlayerPrefs.DeleteAll();
        AndroidJavaObject.toasts.Clear();
        NotificationManager.scheduled.Clear();
        Social.reported.Clear();
        UnityEngine.Analytics.Analytics.events.Clear();
        Monetization.SetResultForTest(ShowResult.Failed);
        Launch();
    }

    protected static CachedManager Cached => Singleton<CachedManager>.instance;
    protected static GameManager Game => Singleton<GameManager>.instance;
    protected static Flight_User Player => GameManager.mPlayerData;

    // The game's statics as a new process has them, then the scene switched on.
    protected static void Launch()
    {
        Host.Unload();
        UnityEngine.Random.InitState(7);
        foreach (Type tType in typeof(GameManager).Assembly.GetTypes())
        {
            if (tType.ContainsGenericParameters)
            {
                continue;
            }
            foreach (FieldInfo tField in tType.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!tField.IsLiteral && !tField.IsInitOnly)
                {
                    tField.SetValue(null, tField.FieldType.IsValueType ? Activator.CreateInstance(tField.FieldType) : null);
                }
            }
            if (tType.TypeInitializer != null)
            {
                // Runs the field initialisers again; reflection's Invoke skips a run type initialiser.
                unsafe
                {
                    ((delegate*<void>)tType.TypeInitializer.MethodHandle.GetFunctionPointer())();
                }
            }
        }
        Scene.Load();
        Host.Step();
    }

    // Starts a match with plane tType (unlocked first) and lets the bots spawn.
    protected static void Play(int tType = 0)
    {
        GameManager.mUser_FlightOpen[tType] = true;
        UIWindowMain.instance.Btn_SelectFlight(tType);
        UIWindowMain.instance.Btn_Start();
        Host.Run(3f);
    }

    // The tIndex-th bot still flying.
    protected static Flight_AI Bot(int tIndex = 0)
    {
        Flight_AI tBot = null;
        foreach (FlightObjectControl tFlight in GameManager.mUserList)
        {
            if (tFlight is Flight_AI tAI && !tAI.mIsDestroy && tIndex-- == 0)
            {
                tBot = tAI;
            }
        }
        return tBot;
    }

    public void Dispose()
    {
        Host.Unload();
    }
}
