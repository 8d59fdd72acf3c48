/// <summary>
/// The main window, open at launch: plane select, buy and start.
/// </summary>
public class UIWindowMain : UIWindow
{
    public static UIWindowMain instance;

    /// <summary>
    /// Indexed by plane type, so types 0 to 5; plane 1 costs 500, and a wallet of exactly 500 is
    /// enough, leaving 0.
    /// </summary>
    public int[] mFlightPrice = { 0, 500, 1000, 1500, 2000, 3000 }; // 기체 가격

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        // 지갑 라벨 표시
        GameManager.SetChangeUser_Coin(0);
    }

    // 기체 선택
    public void Btn_SelectFlight(int tType)
    {
        GameManager.mMainFlightType = tType;
    }

    // 기체 구매
    public void Btn_BuyFlight()
    {
        int tType = GameManager.mMainFlightType;

        // An already opened plane returns here, so it is never charged twice.
        if (GameManager.mUser_FlightOpen[tType])
        {
            return;
        }

        // When short of coins, a toast is shown and the plane stays locked; otherwise the coins
        // are taken, the plane is opened and the opening is saved.
        if (GameManager.IsCheckCoin(mFlightPrice[tType]))
        {
            GameManager.SetChangeUser_Coin(-mFlightPrice[tType]);
            GameManager.mUser_FlightOpen[tType] = true;
            GameManager.SaveData_FlightOpen();
        }
        else
        {
            Singleton<GameManager>.instance.ToastMessage(LanguageScript.mDialog[0]);
        }
    }

    // 게임 시작 (열린 기체만)
    public void Btn_Start()
    {
        if (GameManager.mUser_FlightOpen[GameManager.mMainFlightType])
        {
            StartGame();
        }
        else
        {
            Singleton<GameManager>.instance.ToastMessage(LanguageScript.mDialog[1]);
        }
    }

    // 체험 광고 시청 완료: 잠긴 기체도 한 판
    public void Trial_RewardStart()
    {
        // Skips the lock check, so a locked plane plays one match; at game over the result window
        // puts the plane back to 0.
        StartGame();
    }

    private void StartGame()
    {
        // The selected type is copied before the match starts.
        GameManager.mActor_FlightType = GameManager.mMainFlightType;
        GameManager.mIsInGamePlaying = true;

        GameManager.StartGame();
        Singleton<GameManager>.instance.User_InGameSpawn();

        GameManager.SaveData_LastNickName();
        // Started on the GameManager instead of this window, with its handle kept in GameManager.
        GameManager.mUserGamePlayTimer = Singleton<GameManager>.instance.StartCoroutine(GameManager.GamePlayTimer());

        Close();
    }
}
