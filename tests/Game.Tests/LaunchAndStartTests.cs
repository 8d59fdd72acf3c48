/*
 * Checks what a launch reads from and writes to PlayerPrefs, how the locale picks the texts, and
 * how starting a match fills the scene with an unlocked plane and with a locked one. Each test
 * begins from the base class's fresh launch. The Korean test changes the culture and launches
 * again.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class LaunchAndStartTests : GameTest
{
    // A first run saves the defaults; English names outside Korea.
    [Fact]
    public void FirstLaunchSavesDefaults()
    {
        // The constructor's launch ran against emptied prefs, so these keys are the defaults it
        // wrote: 250 coins, plane 0 unlocked, plane 1 locked.
        Assert.Equal(1, PlayerPrefs.GetInt("First"));
        Assert.Equal(250, PlayerPrefs.GetInt("UserData_Coin"));
        Assert.Equal(1, PlayerPrefs.GetInt("UserData_FlightOpen_0"));
        Assert.Equal(0, PlayerPrefs.GetInt("UserData_FlightOpen_1"));
        Assert.Equal("250", Cached.mUserCoin_Text[3].text);
        Assert.True(Cached.Camera_AudioListener.enabled);
        Assert.False(GameManager.mIsKorean);
        Assert.Contains("Wolf", LanguageScript.mNickName);
        Assert.Equal("START", GameManager.mLanguage.mUIText[0].text);
    }

    // A saved game is loaded; a Korean locale gives Korean texts; sound follows the option.
    [Fact]
    public void LaunchLoadsSaveInKorean()
    {
        // These values are written before the second Launch so that it finds a save instead of an
        // empty store; a sound option of 0 is expected to turn the audio listener off.
        PlayerPrefs.SetInt("UserData_Coin", 777);
        PlayerPrefs.SetInt("Option_Sound", 0);
        PlayerPrefs.SetString("LastNickName", "Ace");
        CultureInfo tCulture = CultureInfo.CurrentCulture;
        // The culture is changed only around Launch and restored in finally, so a failing launch
        // cannot leave ko-KR set for later tests, which run one at a time in the same process.
        CultureInfo.CurrentCulture = new CultureInfo("ko-KR");
        try
        {
            Launch();
        }
        finally
        {
            CultureInfo.CurrentCulture = tCulture;
        }

        Assert.Equal(777, GameManager.GetUser_Coin());
        Assert.Equal("Ace", GameManager.mUser_NickName);
        Assert.False(Cached.Camera_AudioListener.enabled);
        Assert.True(GameManager.mIsKorean);
        Assert.Contains("늑대", LanguageScript.mNickName);
        Assert.Equal("시작", GameManager.mLanguage.mUIText[0].text);
    }

    // The player's plane of the chosen type, 25 named bots, shapes, coins and the ranking.
    [Fact]
    public void StartSpawnsTheMatch()
    {
        GameManager.mUser_NickName = "Ace";
        // Play unlocks plane 3 before selecting it, so the match can start whatever that plane's
        // saved state is.
        Play(3);

        Assert.False(UIWindowMain.instance.mIsOpen);
        Assert.True(GameManager.mIsInGamePlaying);
        // 26 entries are the player plus 25 bots, and each bot must have a non-empty nickname.
        Assert.Equal(26, GameManager.mUserList.Count);
        Assert.Equal(25, GameManager.mUserList.Count(f => f is Flight_AI && f.mObject_NickName.Length > 0));
        Assert.Equal("@FlightUser_Shield", Player.name);
        Assert.Equal(3, Player.mFlightType_Category);
        // Ally number 0 belongs to the player; 25 distinct positive numbers put each bot on its
        // own side.
        Assert.Equal(0, Player.mAllyNum);
        Assert.Equal(25, GameManager.mUserList.Select(f => f.mAllyNum).Distinct().Count(a => a > 0));

        Transform tInGame = Singleton<GameSceneManager>.instance.mInGameSceneObject.transform;
        int tCoins = 0;
        // Counts the children of the in-game root that carry a CoinObjectControl, to compare with
        // the manager's coin count.
        for (int i = 0; i < tInGame.childCount; i++)
        {
            tCoins += tInGame.GetChild(i).gameObject.GetComponent<CoinObjectControl>() != null ? 1 : 0;
        }
        Assert.Equal(Singleton<CoinObjectManager>.instance.mCoinCount, tCoins);
        Assert.NotEmpty(Singleton<ScoreObjectManager>.instance.ScoreObjectList_4);

        // The ranking is filled 2 s after the start, and again every 2 s.
        Assert.NotEqual("", Cached.mRanking_NickName[0].text);
        // Play runs for 3 s, past the first fill, so the first-ranked plane already carries the
        // rank-0 icon.
        Assert.Same(Cached.mFlight_RankIcon[0], GameManager.mUserList[0].mFlight_Profile_Icon.sprite);
    }

    // A locked plane does not start.
    [Fact]
    public void LockedPlaneDoesNotStart()
    {
        // Btn_SelectFlight is called directly instead of through Play, which would unlock plane 2.
        UIWindowMain.instance.Btn_SelectFlight(2);
        UIWindowMain.instance.Btn_Start();
        Host.Run(1f);

        Assert.True(UIWindowMain.instance.mIsOpen);
        Assert.Empty(GameManager.mUserList);
        // The refusal is expected as the last toast recorded by the Android stub.
        Assert.Equal(LanguageScript.mDialog[1], AndroidJavaObject.toasts.Last());
    }
}
