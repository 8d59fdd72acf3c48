/*
 * Runs one match of an aircraft arena game and keeps the player's saved progress, mostly in static
 * fields that other scripts read and write directly. On Awake it hands the current Android
 * activity to a native plugin, picks the language from the device locale, loads saved values from
 * PlayerPrefs and applies the sound option. A match starts with InGame_Spawn, which spawns AI
 * aircraft and coins and starts a ranking loop. User_InGameSpawn or InitInGame adds the player to
 * the shared mUserList, which the ranking code re-sorts every two seconds into a five-slot board.
 * Skill buttons spend points on the player's flight, and coin changes are saved at once. SaveData
 * writes the remaining values together on quit or pause, and pausing also schedules a return
 * notification.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using System;
using System.Linq;
using Assets.SimpleAndroidNotifications;
   

/// <summary>
/// Instance methods run coroutines and Unity callbacks, while static members hold state and the
/// save/load helpers, so StartGame can forward to the singleton instance.
/// </summary>
public class GameManager : Singleton<GameManager>
{
    /// <summary>
    /// The plugin object is created on the first GetJavaObject call and reused for every later
    /// native call.
    /// </summary>
    private AndroidJavaObject javaObj;

    //Pause
    public static bool mIsPause = false;

    //TimeScale
    public static float mTimeScale = 1f;

    //InGame o
    public static bool mIsInGamePlaying = false;

    //Sound o
    public static bool mIsSound_On = true;

    //Control o
    public static bool mIsControl_Right = false;

    //MiniMap o
    public static bool mIsMiniMap_On = true;

    //Jostick o
    public static bool mUse_Joystick;

    //GoogleLogin o
    public static bool mIsGoogleLogin = false;

    //Feature
    private WaitForSeconds mRankRefresh_Delay = new WaitForSeconds(2f);

    //생성 딜레이
    private WaitForSeconds mSpawnDelay = new WaitForSeconds(0.1f);


    //기체 오픈 유무
    public static bool[] mUser_FlightOpen = new bool[6];

    //UI
    public static FlightObjectControl[] Rank = new FlightObjectControl[5];

    //Flight List
    public static List<FlightObjectControl> mUserList = new List<FlightObjectControl>();

    //Player
    public static Flight_User mPlayerData = new Flight_User();

    // 기체 Select 용
    public static int mActor_FlightType;

    //User NickName All
    public static string mUser_NickName;

    //InGame Score
    public static List<RankData> mRankData = new List<RankData>();

    //SpecialSkill 사용 횟수
    public static int mActor_UseSpecialCount;

    //User Coin
    private static int mUser_Coin;

    // User Review 팝업 테스트용
    public static int mThisTimeReviewPop = 0;

    // 게임 오버
    public static int mUser_BestScore;
    /// <summary>
    /// Together with mUser_BestScore, these stats persist through the User_* PlayerPrefs keys that
    /// SaveData writes and LoadData reads back.
    /// </summary>
    public static int mUser_BestKill;
    public static int mUser_TotalKill;
    /// <summary>
    /// The total score is zeroed in the first-run branch of LoadData, while the other stats get
    /// their first-run values in LoadData_FirstLoad.
    /// </summary>
    public static int mUser_TotalScore;

    //언어변경
    public static bool mIsKorean;

    //리뷰 Clear
    public static int mReviewClear;


    //지난 접속 시간
    public static string mExitDataTime;

    // FreeCoin 받을 수 있는 시간
    public static float mFreeCoinTimer;

    // FreeCoin을 받을 수 있는지 판단
    public static int mIsReadyFreeCoin;

    // User 게임시간
    public static float mUserGamePlayTime;

    // User 게임 시간 Timer
    public static Coroutine mUserGamePlayTimer;

    // 메인메뉴 시 선택 항공기 선택
    public static int mMainFlightType;

    //Rank 새로고침
    protected static int mMyRanking;

    // Rank 1,2위 Score
    public static int mRankTopScore;

    // 배너 GameOver 숫자 제어 X : 0, O : 1
    public static bool mIsActive_GiveUpPopUp = false;

    // GameOver 시 계속하기 구매 여부
    public static bool mIsActive_Continue = false;

    //메인화면 진입 횟수
    public static int mOpenCount_Main = 0;

    // 계속하기 강제 횟수
    public static int mContinueCount;

    //언어변경
    public static LanguageScript mLanguage;

    //Android
    private void AndroidCheck()
    {
        // The plugin's GetLocale result must match "KR" exactly; any other value, including null,
        // selects non-Korean.
        String tLocal = GetJavaObject().Call<String>("GetLocale");
        if (tLocal == "KR")
        {
            mIsKorean = true;
        }
        else
        {
            mIsKorean = false;
        }
        // The three LanguageScript calls run after mIsKorean is set, so they see the chosen
        // language. AI nicknames and the notification text are later taken from
        // LanguageScript.mNickName and mDialog.
        LanguageScript.Set_NickName();
        LanguageScript.Set_Dialog();
        LanguageScript.UIChange();
    }

    /// <summary>
    /// A plain data row pairing a rank position with a flight sprite index, a name and a score;
    /// mRankData holds a list of these rows.
    /// </summary>
    public class RankData
    {
        public int mRank;
        public int mFlight_SpriteNum;
        public string mUser_Name;
        public int mUser_Score;
    }

    public static float mGameDeltaTime
    {
        // This is the game-side time step: frame time scaled by mTimeScale, separate from
        // Time.timeScale. At 60 fps with mTimeScale 0.5 it gives about 0.0083 s.
        get { return Time.deltaTime * mTimeScale; }
    }

    private void Awake()
    {
        // The 60 fps target is paired with vSync turned off below, so the frame-rate target sets
        // the pacing.
        Application.targetFrameRate = 60; // 프로임계훼루임

        QualitySettings.vSyncCount = 0;

        // The activity is passed to the plugin before AndroidCheck queries the locale through the
        // same plugin object.
        Call_SetUnityActivity();

        //기본 설정

        AndroidCheck();

        // LoadData runs before the listener line, so mIsSound_On holds the saved option rather
        // than its field default.
        LoadData();
        Singleton<CachedManager>.instance.Camera_AudioListener.enabled = mIsSound_On;
}

    /// <summary>
    /// Every plugin call in this class goes through here, so one Java instance serves them all.
    /// </summary>
    private AndroidJavaObject GetJavaObject()
    {
        if (javaObj == null)
        {
            javaObj = new AndroidJavaObject("com.valtetix.androidplugin.MainActivity");
        }
        return javaObj;
    }

    private void Call_SetUnityActivity()
    {
        // The using blocks dispose the Java class and activity references once the plugin has
        // received the activity.
        using (AndroidJavaClass aj = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject context = aj.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                GetJavaObject().Call("SetUnityActivity", context);
            }
        }
    }

    /// <summary>
    /// Forwards the text to the plugin's ToastMessage method; nothing is returned or checked.
    /// </summary>
    public void ToastMessage(string tString)
    {
        GetJavaObject().Call("ToastMessage", tString);
    }

    // 유저 인게임 생성
    public void User_InGameSpawn()
    {
        // The player spawns at the origin, parented under the in-game scene root.
        Vector3 tSpawnVec = new Vector3();

        Transform tInGameTrans = Singleton<GameSceneManager>.instance.mInGameSceneObject.transform;

        Flight_User tUser = new Flight_User();

        // Each flight type from 0 to 5 maps to one pooled player prefab, in the same order as the
        // six mUser_FlightOpen entries and the AI prefabs.
        switch (mActor_FlightType)
        {
            case 0:
                tUser = ObjectPool.Spawn<Flight_User>("@FlightUser_Base", tSpawnVec, tInGameTrans);
                break;

            case 1:
                tUser = ObjectPool.Spawn<Flight_User>("@FlightUser_Lazer", tSpawnVec, tInGameTrans);
                break;

            case 2:
                tUser = ObjectPool.Spawn<Flight_User>("@FlightUser_Support", tSpawnVec, tInGameTrans);
                break;

            case 3:
                tUser = ObjectPool.Spawn<Flight_User>("@FlightUser_Shield", tSpawnVec, tInGameTrans);
                break;

            case 4:
                tUser = ObjectPool.Spawn<Flight_User>("@FlightUser_Dash", tSpawnVec, tInGameTrans);
                break;

            case 5:
                tUser = ObjectPool.Spawn<Flight_User>("@FlightUser_Boom", tSpawnVec, tInGameTrans);
                break;
        }

        // The nickname is set before InitFlight runs. The second InitFlight argument is 0 for the
        // player, while AI flights receive their spawn index.
        tUser.mObject_NickName = mUser_NickName;
        tUser.InitFlight(mActor_FlightType, 0);
        // mPlayerData becomes the spawned flight, so skill buttons, ranking and DeleteUser_InGame
        // act on it. Adding it to mUserList puts it into the ranking sort.
        mPlayerData = tUser;

        mUserList.Add(tUser);
    }

    //인게임 스폰
    public void InGame_Spawn()
    {
        // This starts AI spawning over time, the first coin wave and the ranking loop. Each call
        // starts its own AI spawner and its own ranking chain.
        StartCoroutine(AI_SpawnTimer());
        Singleton<CoinObjectManager>.instance.FirstSpawn_Coin();
        StartCoroutine(RankRefresh_Timer());
    }

    //AI 비행정 생성 코쿠틴
    private IEnumerator AI_SpawnTimer()
    {
        // The vector is reused for every spawn; only x and y are randomized, so z stays 0.
        Vector3 tSpawnVec = new Vector3();

        Transform tInGameTrans = Singleton<GameSceneManager>.instance.mInGameSceneObject.transform;
        // Spawns 25 AI flights, one every 0.1 s, so spawning takes about 2.5 s. With the player
        // added, mUserList then holds 26 entries, above the five the ranking code reads.
        for (int i = 0; i < 25; i++)
        {
            yield return mSpawnDelay;
            // Positions fall uniformly in a square centred on the origin, from -148 to 148 on each
            // axis.
            tSpawnVec.x = UnityEngine.Random.Range(-148f, 148f);
            tSpawnVec.y = UnityEngine.Random.Range(-148f, 148f);

            // The int overload of Random.Range excludes its upper bound, so tType is 0 to 5, one
            // value per AI prefab below.
            int tType = UnityEngine.Random.Range(0, 6);

            Flight_AI tAI_Flight = new Flight_AI();

            switch (tType)
            {
                case 0:
                    tAI_Flight = ObjectPool.Spawn<Flight_AI>("@FlightAI_Base", tSpawnVec, tInGameTrans);
                    break;

                case 1:
                    tAI_Flight = ObjectPool.Spawn<Flight_AI>("@FlightAI_Lazer", tSpawnVec, tInGameTrans);
                    break;

                case 2:
                    tAI_Flight = ObjectPool.Spawn<Flight_AI>("@FlightAI_Support", tSpawnVec, tInGameTrans);
                    break;

                case 3:
                    tAI_Flight = ObjectPool.Spawn<Flight_AI>("@FlightAI_Shield", tSpawnVec, tInGameTrans);
                    break;

                case 4:
                    tAI_Flight = ObjectPool.Spawn<Flight_AI>("@FlightAI_Dash", tSpawnVec, tInGameTrans);
                    break;

                case 5:
                    tAI_Flight = ObjectPool.Spawn<Flight_AI>("@FlightAI_Boom", tSpawnVec, tInGameTrans);
                    break;
            }

            // The nickname pool must be non-empty: Range(0, 0) returns 0, and index 0 of an empty
            // list throws. The two picks are independent, so a name can repeat the same entry
            // twice.
            int tNum_0 = UnityEngine.Random.Range(0, LanguageScript.mNickName.Count);
            int tNum_1 = UnityEngine.Random.Range(0, LanguageScript.mNickName.Count);
            // 랜덤으로 받아오기
            tAI_Flight.mObject_NickName = LanguageScript.mNickName[tNum_0] + LanguageScript.mNickName[tNum_1];
            // The loop index i is passed as the second InitFlight argument, so the AI flights get
            // the numbers 0 to 24 in spawn order.
            tAI_Flight.InitFlight(tType, i);

            mUserList.Add(tAI_Flight);
        }

        yield return null;
    }

    //랭킹 표시 코루틴
    private IEnumerator RankRefresh_Timer()
    {
        // Waits two seconds, then refreshes once. RankRefresh starts this coroutine again at its
        // end, which makes the pair repeat every two seconds while this object runs coroutines.
        yield return mRankRefresh_Delay;
        RankRefresh();
    }

    //인게임 내 게임 다시 시작(GameOver Retry 버튼)
    public void InitInGame()
    {
        // On retry, each flight already in the list is reset with its own category and mAllyNum -
        // 1 as the second InitFlight argument.
        for (int i = 0; i < mUserList.Count; i++)
        {
            mUserList[i].InitFlight(mUserList[i].mFlightType_Category, mUserList[i].mAllyNum - 1);
        }

        // DeleteUser_InGame removed the player from mUserList, so the player is spawned again
        // before InitRankRefresh sorts the list.
        User_InGameSpawn();
        InitRankRefresh();
        // The per-run counters (continue count here, special-skill uses below) restart at zero.
        mContinueCount = 0;

        //마지막 유저 닉네임 저장
        SaveData_LastNickName();

        //스폐셜 카운트 
        mActor_UseSpecialCount = 0;

        // Only one play-time timer runs at a time. StopUserGamePlayTimer stops it and clears the
        // handle, so a retry after game over starts a new timer.
        if(mUserGamePlayTimer == null)
        {
            mUserGamePlayTimer = StartCoroutine(GamePlayTimer());
        }
    }

    /// <summary>
    /// Adds Time.deltaTime each frame, so the total follows Time.timeScale but ignores mTimeScale.
    /// The loop never ends on its own; only StopUserGamePlayTimer stops it.
    /// </summary>
    public static IEnumerator GamePlayTimer()
    {
        while (true)
        {
            mUserGamePlayTime += Time.deltaTime;
            yield return null;
        }
    }

    public void StopUserGamePlayTimer()
    {
        // Does nothing when no timer is running, so a second call cannot report the same playtime
        // twice.
        if (mUserGamePlayTimer != null)
        {
            StopCoroutine(mUserGamePlayTimer);
            mUserGamePlayTimer = null;
            // Playtime is reported in whole seconds, truncated by the int cast: 93.7 s is sent as
            // 93, then the total restarts from 0.
            Singleton<AnalyticsManager>.instance.CustomEvent("game over", "playtime", (int)mUserGamePlayTime);
            mUserGamePlayTime = 0;
        }
    }

    //랭킹 관련(초기 뷰)
    public void InitRankRefresh()
    {
        //List Sort
        mUserList.Sort(ScoreCompare);

        // This works like RankRefresh, but it leaves profile icons alone and does not restart the
        // refresh timer. Indices 0 to 4 are read after a descending sort, so Rank holds the five
        // highest scorers and mUserList needs at least five entries.
        Rank[0] = mUserList[0];
        Rank[1] = mUserList[1];
        Rank[2] = mUserList[2];
        Rank[3] = mUserList[3];
        Rank[4] = mUserList[4];

        // The leader's score becomes the divisor for every gauge in RankSetDisplay.
        mRankTopScore = Rank[0].mGetTotalExp;

        // mMyRanking becomes the sorted index of the entry whose mAllyNum is 0. If no entry
        // matches, the previous value stays.
        for (int i = 0; i < mUserList.Count; i++)
        {
            if (mUserList[i].mAllyNum == 0)
            {
                mMyRanking = i;
            }
        }

        // An index of 4 or more puts the player outside the top four. Slot 4 then becomes the
        // player's own row with the real position, and the top four are drawn without the
        // highlight frame.
        if (mMyRanking >= 4)
        {
            for (int i = 0; i < 4; i++)
            {
                Singleton<CachedManager>.instance.mRanking_MyFrame[i].SetActive(false);
                RankSetDisplay(i, false);
            }
            RankSetDisplay(4, true);
            Singleton<CachedManager>.instance.mRanking_MyFrame[4].SetActive(true);
        }
        else
        {
            // Inside the top four, the player's slot is highlighted in place, and slot 4 shows the
            // fifth-ranked entry.
            for (int i = 0; i < 5; i++)
            {
                if (mMyRanking == i)
                {
                    RankSetDisplay(i, true);
                    Singleton<CachedManager>.instance.mRanking_MyFrame[i].SetActive(true);
                }
                else
                {
                    RankSetDisplay(i, false);
                    Singleton<CachedManager>.instance.mRanking_MyFrame[i].SetActive(false);
                }
            }
        }
    }

    //랭킹 관련(IEnumerator Refresh)
    public void RankRefresh()
    {
        //List Sort
        mUserList.Sort(ScoreCompare);

        // Sorting reorders the shared mUserList in place. List.Sort is not stable, so flights with
        // equal scores can swap places between refreshes.
        Rank[0] = mUserList[0];
        Rank[1] = mUserList[1];
        Rank[2] = mUserList[2];
        Rank[3] = mUserList[3];
        Rank[4] = mUserList[4];

        mRankTopScore = Rank[0].mGetTotalExp;

        for (int i = 0; i < mUserList.Count; i++)
        {
            if (mUserList[i].mAllyNum == 0)
            {
                mMyRanking = i;
            }

            if (i == 0)
            {
                // 1위는 항상 왕관 달기
                mUserList[0].mFlight_Profile_Icon.sprite = Singleton<CachedManager>.instance.mFlight_RankIcon[0];
            }
            else
            {
                // Every other entry gets the second rank icon when it is the flight CachedManager
                // holds as mUserKilledByAI, and has its icon cleared otherwise. This way the mark
                // follows that flight as the list reorders.
                if (mUserList[i] == Singleton<CachedManager>.instance.mUserKilledByAI && Singleton<CachedManager>.instance.mUserKilledByAI != null)
                {
                    mUserList[i].mFlight_Profile_Icon.sprite = Singleton<CachedManager>.instance.mFlight_RankIcon[1];
                }
                else
                {
                    mUserList[i].mFlight_Profile_Icon.sprite = null;
                }
            }
        }
        //랭킹 표시 방식 결정하기
        if (mMyRanking >= 4)
        {
            for (int i = 0; i < 4; i++)
            {
                Singleton<CachedManager>.instance.mRanking_MyFrame[i].SetActive(false);
                RankSetDisplay(i, false);
            }
            RankSetDisplay(4, true);
            Singleton<CachedManager>.instance.mRanking_MyFrame[4].SetActive(true);
        }
        else
        {
            for (int i = 0; i < 5; i++)
            {
                if (mMyRanking == i)
                {
                    RankSetDisplay(i, true);
                    Singleton<CachedManager>.instance.mRanking_MyFrame[i].SetActive(true);
                }
                else
                {
                    RankSetDisplay(i, false);
                    Singleton<CachedManager>.instance.mRanking_MyFrame[i].SetActive(false);
                }
            }
        }

        // Starting the timer again here is what keeps the two-second loop going; without it,
        // updates would stop after one refresh.
        StartCoroutine(RankRefresh_Timer());
    }

    // Rank 관련
    public void RankSetDisplay(int tNum, bool tIsMyRank)
    {
        // With no player, for example after DeleteUser_InGame sets mPlayerData to null, the call
        // changes nothing and the board keeps its last contents.
        if (mPlayerData != null)
        {
            if (!tIsMyRank)
            {
                //컴포넌트 내용 바꾸기
                Singleton<CachedManager>.instance.mRanking_NickName[tNum].SetText(Rank[tNum].mObject_NickName);
                Singleton<CachedManager>.instance.mRanking_Score[tNum].SetText(ScoreToString(Rank[tNum].mGetTotalExp));

                // The gauge fill is the entry's score over the leader's: a leader at 2000 and an
                // entry at 500 give 0.25. A leader score of 0 would make the divisor zero, so that
                // case is set to 0 directly.
                if (mRankTopScore == 0)
                {
                    Singleton<CachedManager>.instance.mRanking_Gauge[tNum].fillAmount = 0;
                }
                else
                {
                    Singleton<CachedManager>.instance.mRanking_Gauge[tNum].fillAmount = (float)Rank[tNum].mGetTotalExp / mRankTopScore;
                }

                // Slot 4 shows a rank number instead of a flight image. In the other slots, the
                // image comes from the AI sprite table indexed by mFlightType_Num.
                if (tNum == 4)
                {
                    Singleton<CachedManager>.instance.mRanking_5_Number.SetText("5");
                }
                else
                {
                    Singleton<CachedManager>.instance.mRanking_FlightImg[tNum].sprite = Singleton<CachedManager>.instance.mAIFlight_Sprite[Rank[tNum].mFlightType_Num];
                }
            }
            else
            {
                // When the player is outside the top four, their row is drawn in slot 4 with their
                // name, score and position mMyRanking + 1, so sorted index 9 shows as 10.
                if (tNum >= 4)
                {
                    Singleton<CachedManager>.instance.mRanking_NickName[4].SetText(mPlayerData.mObject_NickName);
                    Singleton<CachedManager>.instance.mRanking_Score[4].SetText(ScoreToString(mPlayerData.mGetTotalExp));

                    if (mRankTopScore == 0)
                    {
                        Singleton<CachedManager>.instance.mRanking_Gauge[tNum].fillAmount = 0;
                    }
                    else
                    {
                        Singleton<CachedManager>.instance.mRanking_Gauge[tNum].fillAmount = (float)mPlayerData.mGetTotalExp / mRankTopScore;
                    }

                    Singleton<CachedManager>.instance.mRanking_5_Number.SetText((mMyRanking + 1).ToString());
                    Singleton<CachedManager>.instance.mRanking_FlightImg[4].sprite = Singleton<CachedManager>.instance.mUserFlight_Sprite[mPlayerData.mFlightType_Num];
                }
                else
                {
                    // When the player is inside the top four, this slot uses the user sprite
                    // table, and slot 4's image is set again from Rank[4] using the AI table.
                    Singleton<CachedManager>.instance.mRanking_NickName[tNum].SetText(Rank[tNum].mObject_NickName);
                    Singleton<CachedManager>.instance.mRanking_Score[tNum].SetText(ScoreToString(Rank[tNum].mGetTotalExp));

                    if (mRankTopScore == 0)
                    {
                        Singleton<CachedManager>.instance.mRanking_Gauge[tNum].fillAmount = 0;
                    }
                    else
                    {
                        Singleton<CachedManager>.instance.mRanking_Gauge[tNum].fillAmount = (float)Rank[tNum].mGetTotalExp / mRankTopScore;
                    }
                    Singleton<CachedManager>.instance.mRanking_FlightImg[tNum].sprite = Singleton<CachedManager>.instance.mUserFlight_Sprite[Rank[tNum].mFlightType_Num];
                    Singleton<CachedManager>.instance.mRanking_FlightImg[4].sprite = Singleton<CachedManager>.instance.mAIFlight_Sprite[Rank[4].mFlightType_Num];
                }
            }
        }
    }

    //키로 출력 조정
    public string ScoreToString(int tScore)
    {
        string result;
        // Scores above 1000 are shown in thousands, rounded to two decimals: 1500 becomes "1.5K",
        // while exactly 1000 stays "1000".
        if (tScore > 1000)
        {
            // Dividing by 1000f is float division, so the fraction survives until Math.Round. The
            // resulting double is turned into text with the current culture's decimal separator.
            double tempScore = Math.Round(tScore / 1000f, 2);
            result = tempScore + "K";
        }
        else
        {
            result = tScore.ToString();
        }
        return result;
    }

    //List Sort를 위해(Comparison)
    public int ScoreCompare(FlightObjectControl tX, FlightObjectControl tY)
    {
        // Higher mGetTotalExp comes first: returning -1 when tX is larger makes List.Sort order
        // the list from highest to lowest.
        if (tX.mGetTotalExp > tY.mGetTotalExp) return -1;
        if (tX.mGetTotalExp == tY.mGetTotalExp) return 0;
        return 1;
    }

    //InGame Start
    public static void StartGame()
    {
        // A static entry point that forwards to the singleton instance, because starting
        // coroutines needs a MonoBehaviour.
        Singleton<GameManager>.instance.InGame_Spawn();
    }

    // Skill Up Button Numpad
    public void SkillUP_Btn_0()
    {
        // This pattern is shared by all eight skill buttons. An upgrade needs a level below 7 and
        // at least one point, so 7 is the cap and a click with no points does nothing.
        if (mPlayerData.mSkillLevel[0] < 7 && mPlayerData.mSkill_Point >= 1)
        {
            mPlayerData.mSkillLevel[0] += 1;
            mPlayerData.mSkill_Point -= 1;
            // SetStat runs after the level change, so the flight's stats are recomputed from the
            // new level.
            mPlayerData.SetStat();
            Singleton<CachedManager>.instance.mUserSkillPoint_Text.SetText("SKILL POINT : " + mPlayerData.mSkill_Point);
            // The gauge fill grows 0.14 per level from a 0.015 base: level 1 gives 0.155 and level
            // 7 gives 0.995.
            Singleton<CachedManager>.instance.mUserSkill_Gauge[0].fillAmount = 0.015f + (mPlayerData.mSkillLevel[0] * 0.14f);

            // Spending the last point closes the skill menu, puts it back at its fixed local
            // position and shows the ranking button and experience frame again.
            if (mPlayerData.mSkill_Point == 0)
            {
                mPlayerData.mIsExtra_Point = false;
                Singleton<CachedManager>.instance.mSkillUP_Menu.SetActive(false);
                Util.CachedRectTransform(Singleton<CachedManager>.instance.mSkillUP_Menu).localPosition = new Vector3(35, 130, 0);
                Singleton<CachedManager>.instance.mRankingBtn.SetActive(true);
                Singleton<CachedManager>.instance.mExpFrame.SetActive(true);
            }
            // The sound plays only after a successful upgrade.
            Singleton<SoundManager>.instance.Effect_Skill_UP();
        }
    }

    /// <summary>
    /// Uses the same rules and UI steps as SkillUP_Btn_0, applied to skill slot 1.
    /// </summary>
    public void SkillUP_Btn_1()
    {
        if (mPlayerData.mSkillLevel[1] < 7 && mPlayerData.mSkill_Point >= 1)
        {
            mPlayerData.mSkillLevel[1] += 1;
            mPlayerData.mSkill_Point -= 1;
            mPlayerData.SetStat();
            Singleton<CachedManager>.instance.mUserSkillPoint_Text.SetText("SKILL POINT : " + mPlayerData.mSkill_Point);
            Singleton<CachedManager>.instance.mUserSkill_Gauge[1].fillAmount = 0.015f + (mPlayerData.mSkillLevel[1] * 0.14f);

            if (mPlayerData.mSkill_Point == 0)
            {
                mPlayerData.mIsExtra_Point = false;
                Singleton<CachedManager>.instance.mSkillUP_Menu.SetActive(false);
                Util.CachedRectTransform(Singleton<CachedManager>.instance.mSkillUP_Menu).localPosition = new Vector3(35, 130, 0);
                Singleton<CachedManager>.instance.mRankingBtn.SetActive(true);
                Singleton<CachedManager>.instance.mExpFrame.SetActive(true);
            }
            Singleton<SoundManager>.instance.Effect_Skill_UP();
        }
    }

    /// <summary>
    /// Uses the same rules as SkillUP_Btn_0, applied to skill slot 2.
    /// </summary>
    public void SkillUP_Btn_2()
    {
        if (mPlayerData.mSkillLevel[2] < 7 && mPlayerData.mSkill_Point >= 1)
        {
            mPlayerData.mSkillLevel[2] += 1;
            mPlayerData.mSkill_Point -= 1;
            mPlayerData.SetStat();
            Singleton<CachedManager>.instance.mUserSkillPoint_Text.SetText("SKILL POINT : " + mPlayerData.mSkill_Point);
            Singleton<CachedManager>.instance.mUserSkill_Gauge[2].fillAmount = 0.015f + (mPlayerData.mSkillLevel[2] * 0.14f);

            if (mPlayerData.mSkill_Point == 0)
            {
                mPlayerData.mIsExtra_Point = false;
                Singleton<CachedManager>.instance.mSkillUP_Menu.SetActive(false);
                Util.CachedRectTransform(Singleton<CachedManager>.instance.mSkillUP_Menu).localPosition = new Vector3(35, 130, 0);
                Singleton<CachedManager>.instance.mRankingBtn.SetActive(true);
                Singleton<CachedManager>.instance.mExpFrame.SetActive(true);
            }
            Singleton<SoundManager>.instance.Effect_Skill_UP();
        }
    }

    /// <summary>
    /// Uses the same rules as SkillUP_Btn_0, applied to skill slot 3.
    /// </summary>
    public void SkillUP_Btn_3()
    {
        if (mPlayerData.mSkillLevel[3] < 7 && mPlayerData.mSkill_Point >= 1)
        {
            mPlayerData.mSkillLevel[3] += 1;
            mPlayerData.mSkill_Point -= 1;
            mPlayerData.SetStat();
            Singleton<CachedManager>.instance.mUserSkillPoint_Text.SetText("SKILL POINT : " + mPlayerData.mSkill_Point);
            Singleton<CachedManager>.instance.mUserSkill_Gauge[3].fillAmount = 0.015f + (mPlayerData.mSkillLevel[3] * 0.14f);

            if (mPlayerData.mSkill_Point == 0)
            {
                mPlayerData.mIsExtra_Point = false;
                Singleton<CachedManager>.instance.mSkillUP_Menu.SetActive(false);
                Util.CachedRectTransform(Singleton<CachedManager>.instance.mSkillUP_Menu).localPosition = new Vector3(35, 130, 0);
                Singleton<CachedManager>.instance.mRankingBtn.SetActive(true);
                Singleton<CachedManager>.instance.mExpFrame.SetActive(true);
            }
            Singleton<SoundManager>.instance.Effect_Skill_UP();
        }
    }

    /// <summary>
    /// Uses the same rules as SkillUP_Btn_0, applied to skill slot 4.
    /// </summary>
    public void SkillUP_Btn_4()
    {
        if (mPlayerData.mSkillLevel[4] < 7 && mPlayerData.mSkill_Point >= 1)
        {
            mPlayerData.mSkillLevel[4] += 1;
            mPlayerData.mSkill_Point -= 1;
            mPlayerData.SetStat();
            Singleton<CachedManager>.instance.mUserSkillPoint_Text.SetText("SKILL POINT : " + mPlayerData.mSkill_Point);
            Singleton<CachedManager>.instance.mUserSkill_Gauge[4].fillAmount = 0.015f + (mPlayerData.mSkillLevel[4] * 0.14f);

            if (mPlayerData.mSkill_Point == 0)
            {
                mPlayerData.mIsExtra_Point = false;
                Singleton<CachedManager>.instance.mSkillUP_Menu.SetActive(false);
                Util.CachedRectTransform(Singleton<CachedManager>.instance.mSkillUP_Menu).localPosition = new Vector3(35, 130, 0);
                Singleton<CachedManager>.instance.mRankingBtn.SetActive(true);
                Singleton<CachedManager>.instance.mExpFrame.SetActive(true);
            }
            Singleton<SoundManager>.instance.Effect_Skill_UP();
        }
    }

    /// <summary>
    /// Uses the same rules as SkillUP_Btn_0, applied to skill slot 5.
    /// </summary>
    public void SkillUP_Btn_5()
    {
        if (mPlayerData.mSkillLevel[5] < 7 && mPlayerData.mSkill_Point >= 1)
        {
            mPlayerData.mSkillLevel[5] += 1;
            mPlayerData.mSkill_Point -= 1;
            mPlayerData.SetStat();
            Singleton<CachedManager>.instance.mUserSkillPoint_Text.SetText("SKILL POINT : " + mPlayerData.mSkill_Point);
            Singleton<CachedManager>.instance.mUserSkill_Gauge[5].fillAmount = 0.015f + (mPlayerData.mSkillLevel[5] * 0.14f);

            if (mPlayerData.mSkill_Point == 0)
            {
                mPlayerData.mIsExtra_Point = false;
                Singleton<CachedManager>.instance.mSkillUP_Menu.SetActive(false);
                Util.CachedRectTransform(Singleton<CachedManager>.instance.mSkillUP_Menu).localPosition = new Vector3(35, 130, 0);
                Singleton<CachedManager>.instance.mRankingBtn.SetActive(true);
                Singleton<CachedManager>.instance.mExpFrame.SetActive(true);
            }
            Singleton<SoundManager>.instance.Effect_Skill_UP();
        }
    }

    /// <summary>
    /// Uses the same rules as SkillUP_Btn_0, applied to skill slot 6.
    /// </summary>
    public void SkillUP_Btn_6()
    {
        if (mPlayerData.mSkillLevel[6] < 7 && mPlayerData.mSkill_Point >= 1)
        {
            mPlayerData.mSkillLevel[6] += 1;
            mPlayerData.mSkill_Point -= 1;
            mPlayerData.SetStat();
            Singleton<CachedManager>.instance.mUserSkillPoint_Text.SetText("SKILL POINT : " + mPlayerData.mSkill_Point);
            Singleton<CachedManager>.instance.mUserSkill_Gauge[6].fillAmount = 0.015f + (mPlayerData.mSkillLevel[6] * 0.14f);

            if (mPlayerData.mSkill_Point == 0)
            {
                mPlayerData.mIsExtra_Point = false;
                Singleton<CachedManager>.instance.mSkillUP_Menu.SetActive(false);
                Util.CachedRectTransform(Singleton<CachedManager>.instance.mSkillUP_Menu).localPosition = new Vector3(35, 130, 0);
                Singleton<CachedManager>.instance.mRankingBtn.SetActive(true);
                Singleton<CachedManager>.instance.mExpFrame.SetActive(true);
            }
            Singleton<SoundManager>.instance.Effect_Skill_UP();
        }
    }

    /// <summary>
    /// Same rules as SkillUP_Btn_0 for slot 7, which also adjusts the current special-skill
    /// cooldown.
    /// </summary>
    public void SkillUP_Btn_7()
    {
        if (mPlayerData.mSkillLevel[7] < 7 && mPlayerData.mSkill_Point >= 1)
        {
            mPlayerData.mSkillLevel[7] += 1;
            mPlayerData.mSkill_Point -= 1;
            mPlayerData.SetStat();

            // The level has already been raised, so the argument is SpecialRegen[new] -
            // SpecialRegen[old]; going from level 2 to 3 passes SpecialRegen[3] - SpecialRegen[2].
            // Because the level can reach 7, SpecialRegen must have entries up to index 7.
            mPlayerData.Set_CurrentSkillCoolTime(-(mPlayerData.mStatData.SpecialRegen[mPlayerData.mSkillLevel[7] - 1] - mPlayerData.mStatData.SpecialRegen[mPlayerData.mSkillLevel[7]]));
            Singleton<CachedManager>.instance.mUserSkillPoint_Text.SetText("SKILL POINT : " + mPlayerData.mSkill_Point);
            Singleton<CachedManager>.instance.mUserSkill_Gauge[7].fillAmount = 0.015f + (mPlayerData.mSkillLevel[7] * 0.14f);

            if (mPlayerData.mSkill_Point == 0)
            {
                mPlayerData.mIsExtra_Point = false;
                Singleton<CachedManager>.instance.mSkillUP_Menu.SetActive(false);
                Util.CachedRectTransform(Singleton<CachedManager>.instance.mSkillUP_Menu).localPosition = new Vector3(35, 130, 0);
                Singleton<CachedManager>.instance.mRankingBtn.SetActive(true);
                Singleton<CachedManager>.instance.mExpFrame.SetActive(true);
            }
            Singleton<SoundManager>.instance.Effect_Skill_UP();
        }
    }

    /// <summary>
    /// A hook for UI buttons that only plays the click effect.
    /// </summary>
    public void Btn_SoundPlay()
    {
        Singleton<SoundManager>.instance.Effect_Button();
    }

    //유저 인게임 삭제
    public void DeleteUser_InGame()
    {
        // The player is removed from mUserList first, so the ranking sort no longer sees it. The
        // object is hidden now and destroyed after 5 s. mPlayerData then becomes null, which makes
        // RankSetDisplay do nothing until the next spawn.
        mUserList.Remove(mPlayerData);
        mPlayerData.gameObject.SetActive(false);
        Destroy(mPlayerData.gameObject, 5f);
        mPlayerData = null;
    }

    //유저 닉네임 설정
    public void SetUser_NickName(TMP_Text tText)
    {
        // Copies the text field's current content. It reaches PlayerPrefs only when InitInGame
        // calls SaveData_LastNickName.
        mUser_NickName = tText.text;
    }

    //코인 사용 체크
    public static bool IsCheckCoin(int tCoin)
    {
        // The affordability test is true when the cost is at most the balance, so a balance of 250
        // covers a cost of 250.
        if (tCoin <= mUser_Coin)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    //코인 사용
    public static void SetChangeUser_Coin(int tCoin)
    {
        // tCoin is a signed change, negative to spend and positive to add. No lower bound is
        // applied here; IsCheckCoin is the separate affordability test.
        mUser_Coin += tCoin;

        // Four coin labels are refreshed, so CachedManager.mUserCoin_Text must hold at least four
        // entries.
        for (int i = 0; i < 4; i++)
        {
            Singleton<CachedManager>.instance.mUserCoin_Text[i].SetText(mUser_Coin.ToString());
        }

        // The balance is written immediately rather than waiting for SaveData.
        SaveData_Coin();
    }

    public static int GetUser_Coin()
    {
        return mUser_Coin;
    }

    /// <summary>
    /// Writes every value that LoadData reads except the last nickname, which SaveData_LastNickName
    /// writes separately.
    /// </summary>
    public static void SaveData()
    {
        SaveData_Coin();
        SaveData_FlightOpen();
        SaveData_Option();
        SaveData_BestScore();
        SaveData_BestKill();
        SaveData_UserReview();
        SaveData_TotalKill();
        SaveData_ExitDataTime();
        SaveData_FreeCoinTimer();
        SaveData_ReadyFreeCoin();
        SaveData_TotalScore();
    }

    //코인 저장
    public static void SaveData_Coin()
    {
        PlayerPrefs.SetInt("UserData_Coin", mUser_Coin);
    }

    //기체 오픈 저장
    public static void SaveData_FlightOpen()
    {
        // Uses one key per flight, suffixed by index from UserData_FlightOpen_0 to _5, each stored
        // as 0 or 1.
        for (int i = 0; i < mUser_FlightOpen.Length; i++)
        {
            if (mUser_FlightOpen[i] == false)
            {
                PlayerPrefs.SetInt("UserData_FlightOpen_" + i, 0);
            }
            else
            {
                PlayerPrefs.SetInt("UserData_FlightOpen_" + i, 1);
            }
        }
    }

    //옵션정보 저장
    public static void SaveData_Option()
    {
        if (mIsSound_On == false)
        {
            PlayerPrefs.SetInt("Option_Sound", 0);
        }
        else
        {
            PlayerPrefs.SetInt("Option_Sound", 1);
        }

        // The control option is stored inverted: 1 for left (mIsControl_Right false) and 0 for
        // right. LoadData_Option reads it with the same inversion, so the two must change
        // together.
        if (mIsControl_Right == false)
        {
            PlayerPrefs.SetInt("Option_Control", 1);
        }
        else
        {
            PlayerPrefs.SetInt("Option_Control", 0);
        }

        if (mIsMiniMap_On == false)
        {
            PlayerPrefs.SetInt("Option_MiniMap", 0);
        }
        else
        {
            PlayerPrefs.SetInt("Option_MiniMap", 1);
        }
    }

    //유저 닉네임 저장
    public static void SaveData_LastNickName()
    {
        PlayerPrefs.SetString("LastNickName", mUser_NickName);
    }

    public static void SaveData_BestScore()
    {
        PlayerPrefs.SetInt("User_BestScore", mUser_BestScore);
    }

    public static void SaveData_BestKill()
    {
        PlayerPrefs.SetInt("User_BestKill", mUser_BestKill);
    }

    public static void SaveData_TotalKill()
    {
        PlayerPrefs.SetInt("User_TotalKill", mUser_TotalKill);
    }

    // 리뷰 Clear
    public static void SaveData_UserReview()
    {
        PlayerPrefs.SetInt("User_Review", mReviewClear);
    }

    //지난 접속 시간
    public static void SaveData_ExitDataTime()
    {
        // Stores the current local time, not a field. DateTime.ToString uses the current culture's
        // format, so readers must parse the string under the same culture.
        PlayerPrefs.SetString("User_ExitDataTime", DateTime.Now.ToString());
    }

    //FreeCoin받을 수 있는 시간
    public static void SaveData_FreeCoinTimer()
    {
        // The free-coin timer is stored as a float under its own key and read back on launch and
        // on every resume.
        PlayerPrefs.SetFloat("User_FreeCoinTimer", mFreeCoinTimer);
    }

    //FreeCoin 받을 수 있는지 판단
    public static void SaveData_ReadyFreeCoin()
    {
        // Stored as an int flag; the first run sets it to 1.
        PlayerPrefs.SetInt("User_ReadyFreeCoin", mIsReadyFreeCoin);
    }

    //전체스코어 저장
    public static void SaveData_TotalScore()
    {
        PlayerPrefs.SetInt("User_TotalScore", mUser_TotalScore);
    }

    //세이브 데이터 불러오기
    public static void LoadData()
    {
        //최초 설정
        if (PlayerPrefs.GetInt("First") == 0)
        {
            // GetInt returns 0 for a missing key, so a fresh install takes this branch. It applies
            // defaults, sets the First marker and writes everything once.
            LoadData_FirstLoad();
            PlayerPrefs.SetInt("First", 1);
            // In memory, the exit time starts as the text of the default DateTime value. SaveData
            // below stores the current time under the same key, so the two differ until
            // LoadData_ExitDataTime runs on a resume.
            mExitDataTime = new DateTime().ToString();

            mFreeCoinTimer = 0f;

            mIsReadyFreeCoin = 1;

            mUser_TotalScore = 0;

            SaveData();
        }
        else
        {
            // Later launches read each key, and each loader keeps the current value when its key
            // is absent.
            LoadData_FlightOpen();
            LoadData_Option();
            LoadData_UserCoin();
            LoadData_LastNickName();
            LoadData_BestKill();
            LoadData_BestScore();
            LoadData_TotalKill();
            LoadData_Review();
            LoadData_ExitDataTime();
            LoadData_FreeCoinTimer();
            LoadData_ReadyFreeCoin();
            LoadData_TotalScore();
        }
    }

    //세이브 데이터 불러오기(최초)
    public static void LoadData_FirstLoad()
    {
        // The starting state has 250 coins and only flight 0 unlocked.
        mUser_Coin = 250;
        mUser_FlightOpen[0] = true;
        mUser_FlightOpen[1] = false;
        mUser_FlightOpen[2] = false;
        mUser_FlightOpen[3] = false;
        mUser_FlightOpen[4] = false;
        mUser_FlightOpen[5] = false;

        // mMyRanking starts beyond the top four, which the ranking code treats the same as an
        // off-board player.
        mMyRanking = 25;
        mRankTopScore = 0;

        mIsSound_On = true;
        mIsControl_Right = false;
        mIsMiniMap_On = true;

        mUser_BestScore = 0;
        mUser_BestKill = 0;
        mUser_TotalKill = 0;
        mReviewClear = 0;
    }

    //기체 오픈 불러오기
    public static void LoadData_FlightOpen()
    {
        // A missing key leaves the in-memory entry untouched, and any nonzero stored value counts
        // as unlocked.
        for (int i = 0; i < mUser_FlightOpen.Length; i++)
        {
            if (PlayerPrefs.HasKey("UserData_FlightOpen_" + i))
            {
                if (PlayerPrefs.GetInt("UserData_FlightOpen_" + i) == 0)
                {
                    mUser_FlightOpen[i] = false;
                }
                else
                {
                    mUser_FlightOpen[i] = true;
                }
            }
        }
    }

    //옵션정보 불러오기
    public static void LoadData_Option()
    {
        // Any nonzero value means sound on, and 0 means off; the minimap option below follows the
        // same rule.
        if (PlayerPrefs.HasKey("Option_Sound"))
        {
            if (PlayerPrefs.GetInt("Option_Sound") == 0)
            {
                mIsSound_On = false;
            }
            else
            {
                mIsSound_On = true;
            }
        }

        if (PlayerPrefs.HasKey("Option_Control"))
        {
            // A stored 0 means right-hand control, matching the inverted write in SaveData_Option.
            if (PlayerPrefs.GetInt("Option_Control") == 0)
            {
                mIsControl_Right = true;
            }
            else
            {
                mIsControl_Right = false;
            }
        }

        if (PlayerPrefs.HasKey("Option_MiniMap"))
        {
            if (PlayerPrefs.GetInt("Option_MiniMap") == 0)
            {
                mIsMiniMap_On = false;
            }
            else
            {
                mIsMiniMap_On = true;
            }
        }
    }

    //재화 정보
    public static void LoadData_UserCoin()
    {
        // Without a saved key, the coin balance keeps its current in-memory value.
        if (PlayerPrefs.HasKey("UserData_Coin"))
        {
            mUser_Coin = PlayerPrefs.GetInt("UserData_Coin");
        }
    }

    //유저 마지막 닉네임
    public static void LoadData_LastNickName()
    {
        // Without a saved key, mUser_NickName is left as it is, which is null until something sets
        // it.
        if (PlayerPrefs.HasKey("LastNickName"))
        {
            mUser_NickName = PlayerPrefs.GetString("LastNickName");
        }
    }

    //베스트 스코어  
    public static void LoadData_BestScore()
    {
        if (PlayerPrefs.HasKey("User_BestScore"))
        {
            mUser_BestScore = PlayerPrefs.GetInt("User_BestScore");
        }
    }

    //베스트 킬
    public static void LoadData_BestKill()
    {
        if (PlayerPrefs.HasKey("User_BestKill"))
        {
            mUser_BestKill = PlayerPrefs.GetInt("User_BestKill");
        }
    }

    //총 킬
    public static void LoadData_TotalKill()
    {
        if (PlayerPrefs.HasKey("User_TotalKill"))
        {
            mUser_TotalKill = PlayerPrefs.GetInt("User_TotalKill");
        }
    }

    // 리뷰 Clear
    public static void LoadData_Review()
    {
        if (PlayerPrefs.HasKey("User_Review"))
        {
            mReviewClear = PlayerPrefs.GetInt("User_Review");
        }
    }

    // 지난 접속 시간
    public static void LoadData_ExitDataTime()
    {
        // Also read again on every resume by OnApplicationPause.
        if (PlayerPrefs.HasKey("User_ExitDataTime"))
        {
            mExitDataTime = PlayerPrefs.GetString("User_ExitDataTime");
        }
    }

    public static void LoadData_FreeCoinTimer()
    {
        if (PlayerPrefs.HasKey("User_FreeCoinTimer"))
        {
            mFreeCoinTimer = PlayerPrefs.GetFloat("User_FreeCoinTimer");
        }
    }

    public static void LoadData_ReadyFreeCoin()
    {
        if (PlayerPrefs.HasKey("User_ReadyFreeCoin"))
        {
            mIsReadyFreeCoin = PlayerPrefs.GetInt("User_ReadyFreeCoin");
        }
    }

    public static void LoadData_TotalScore()
    {
        if (PlayerPrefs.HasKey("User_TotalScore"))
        {
            mUser_TotalScore = PlayerPrefs.GetInt("User_TotalScore");
        }
    }

    //게임 로그인시 도전과제 발동 체크
    public static void LoginAcheiveCheck()
    {
        // Each threshold is checked on its own, so every one reached fires: 120 total kills
        // requests the 1, 25, 50 and 100 achievements together. Already-earned achievements are
        // requested again on each call.
        if (mUser_TotalKill >= 1) Singleton<GoogleManager>.instance.Active_Achievements("YOUR_ACHIEVEMENT_ID_KILL_1");
        if (mUser_TotalKill >= 25) Singleton<GoogleManager>.instance.Active_Achievements("YOUR_ACHIEVEMENT_ID_KILL_25");
        if (mUser_TotalKill >= 50) Singleton<GoogleManager>.instance.Active_Achievements("YOUR_ACHIEVEMENT_ID_KILL_50");
        if (mUser_TotalKill >= 100) Singleton<GoogleManager>.instance.Active_Achievements("YOUR_ACHIEVEMENT_ID_KILL_100");
        if (mUser_TotalKill >= 250) Singleton<GoogleManager>.instance.Active_Achievements("YOUR_ACHIEVEMENT_ID_KILL_250");
        if (mUser_TotalKill >= 500) Singleton<GoogleManager>.instance.Active_Achievements("YOUR_ACHIEVEMENT_ID_KILL_500");
        if (mUser_TotalKill >= 1000) Singleton<GoogleManager>.instance.Active_Achievements("YOUR_ACHIEVEMENT_ID_KILL_1000");
        if (mUser_TotalKill >= 1500) Singleton<GoogleManager>.instance.Active_Achievements("YOUR_ACHIEVEMENT_ID_KILL_1500");
        if (mUser_TotalKill >= 3000) Singleton<GoogleManager>.instance.Active_Achievements("YOUR_ACHIEVEMENT_ID_KILL_3000");

        // Flights 1 to 5 each have an unlock achievement; flight 0 is open from the start and has
        // none.
        if (mUser_FlightOpen[1] == true) Singleton<GoogleManager>.instance.Active_Achievements("YOUR_ACHIEVEMENT_ID_FLIGHT_1");
        if (mUser_FlightOpen[2] == true) Singleton<GoogleManager>.instance.Active_Achievements("YOUR_ACHIEVEMENT_ID_FLIGHT_2");
        if (mUser_FlightOpen[3] == true) Singleton<GoogleManager>.instance.Active_Achievements("YOUR_ACHIEVEMENT_ID_FLIGHT_3");
        if (mUser_FlightOpen[4] == true) Singleton<GoogleManager>.instance.Active_Achievements("YOUR_ACHIEVEMENT_ID_FLIGHT_4");
        if (mUser_FlightOpen[5] == true) Singleton<GoogleManager>.instance.Active_Achievements("YOUR_ACHIEVEMENT_ID_FLIGHT_5");
   }

    /// <summary>
    /// These ad callbacks only write their own name to the log.
    /// </summary>
    public static void HalfScreen_AD_Open()
    {
        Debug.Log("HalfScreen_AD_Open");
    }

    public static void HalfScreen_AD_Close()
    {
        Debug.Log("HalfScreen_AD_Close");
    }

    public static void FullScreen_AD_Open()
    {
        Debug.Log("FullScreen_AD_Open");
    }

    public static void FullScreen_AD_Close()
    {
        Debug.Log("FullScreen_AD_Close");
    }

    public static void RewardVideo_AD_Open()
    {
        Debug.Log("RewardVideo_AD_Open");
    }

    //Notification
    public static void SetNotification()
    {
        // Pending notifications are cancelled first, so repeated pauses leave only the one
        // scheduled below.
        NotificationManager.CancelAll();

        // 설정 시점의 시간 
        DateTime current = DateTime.Now;

        // 3일간 게임을 진행하지 않았을 때, 18시에 알림
        DateTime addDays = current.AddDays(3);
        // Targets 18:00 local time three days ahead. Pausing at 10:00 gives a delay of 3 days 8
        // hours, and pausing at 20:00 gives 2 days 22 hours.
        DateTime sendTime = new DateTime(addDays.Year, addDays.Month, addDays.Day, 18, 0, 0);

        // 설정된 시간이 되면 아래의 내용으로 알림창이 뜬다
        TimeSpan ts = sendTime - current;

        // The int Random.Range excludes Int32.MaxValue, so the ID is 0 to Int32.MaxValue - 1. The
        // message comes from LanguageScript.mDialog[6], in the language chosen at launch.
        var notificationParams = new NotificationParams
        {
            // 알림창 ID
            Id = UnityEngine.Random.Range(0, Int32.MaxValue),
            //// 시간이 된 시점으로 알림창 발사
            Delay = ts,
            //// 알림창 제목
            Title = "1945.IO",
            //// 알림창 내용
            Message = LanguageScript.mDialog[6],
            Ticker = "1945.IO",
            //// 알림창 음소거 여부
            Sound = true,
            //// 알림창 진동 여부
            Vibrate = true,
            //// 알림창 불빛 여부
            Light = true,
            //// 알림창 배너에 뜰 이미지
            SmallIcon = NotificationIcon.Heart,
            SmallIconColor = new Color(0, 0.5f, 0),
            //// 알림창 아이콘
            LargeIcon = "app_icon"
        };

        // Schedules the notification with the delay computed above rather than an absolute time.
        NotificationManager.SendCustom(notificationParams);
    }

    /// <summary>
    /// Quitting saves everything, and SaveData also stamps the current time as the exit time.
    /// </summary>
    private void OnApplicationQuit()
    {
        SaveData();
    }

    //일시정지
    private void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            // On pause, values are saved first; then the free-coin timer flag is cleared, the
            // listener is muted and the reminder is scheduled.
            SaveData();

            Singleton<FreeCoinTimerManager>.instance.mIsRunTimer = false;

            Singleton<CachedManager>.instance.Camera_AudioListener.enabled = false;

            SetNotification();
        }
        else
        {
            // On resume the listener follows the sound option, as at launch.
            Singleton<CachedManager>.instance.Camera_AudioListener.enabled = mIsSound_On;
            // These three loads bring back the exit time, free-coin timer and ready flag exactly
            // as the pause branch saved them.
            LoadData_ExitDataTime();
            LoadData_FreeCoinTimer();
            LoadData_ReadyFreeCoin();
        }
    }
}
