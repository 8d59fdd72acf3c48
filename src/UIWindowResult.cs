using TMPro;

/// <summary>
/// Game over: the match's score, kills and coins, best records, and retry.
/// </summary>
public class UIWindowResult : UIWindow
{
    public static UIWindowResult instance;

    public TMP_Text mScore_Text;
    public TMP_Text mKill_Text;
    public TMP_Text mCoin_Text;
    public TMP_Text mBestScore_Text;
    public TMP_Text mBestKill_Text;

    private int mMatchCoin; // 광고 보상용 이번 판 코인

    private void Awake()
    {
        instance = this;
    }

    public void InitWindow()
    {
        Flight_User tUser = GameManager.mPlayerData;

        mScore_Text.SetText(Singleton<GameManager>.instance.ScoreToString(tUser.mGetTotalExp));
        mKill_Text.SetText(tUser.mKillCount.ToString());
        mCoin_Text.SetText(tUser.mGetTotalCoin.ToString());

        if (tUser.mGetTotalExp > GameManager.mUser_BestScore)
        {
            GameManager.mUser_BestScore = tUser.mGetTotalExp;
            GameManager.SaveData_BestScore();
        }
        if (tUser.mKillCount > GameManager.mUser_BestKill)
        {
            GameManager.mUser_BestKill = tUser.mKillCount;
            GameManager.SaveData_BestKill();
        }
        mBestScore_Text.SetText(Singleton<GameManager>.instance.ScoreToString(GameManager.mUser_BestScore));
        mBestKill_Text.SetText(GameManager.mUser_BestKill.ToString());

        mMatchCoin = tUser.mGetTotalCoin;
        GameManager.SetChangeUser_Coin(mMatchCoin);

        Singleton<GameManager>.instance.StopUserGamePlayTimer();

        // A trial plane gives way to plane 0 for the retry.
        if (!GameManager.mUser_FlightOpen[GameManager.mActor_FlightType])
        {
            GameManager.mActor_FlightType = 0;
        }
    }

    public void Btn_Retry()
    {
        Close();

        Singleton<GameManager>.instance.DeleteUser_InGame();
        Singleton<GameManager>.instance.InitInGame();
    }

    // 광고 시청 완료: 이번 판 코인 한 번 더
    public void GetCoinReward()
    {
        GameManager.SetChangeUser_Coin(mMatchCoin);
        mMatchCoin = 0;
    }
}
