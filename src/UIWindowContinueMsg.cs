/// <summary>
/// Shown when a player above level 5 dies: continue for coins, or give up.
/// </summary>
public class UIWindowContinueMsg : UIWindow
{
    public static UIWindowContinueMsg instance;

    public int mContinuePrice = 100; // 이어하기 가격

    private void Awake()
    {
        instance = this;
    }

    public void Btn_Continue()
    {
        if (GameManager.IsCheckCoin(mContinuePrice))
        {
            GameManager.SetChangeUser_Coin(-mContinuePrice);
            GameManager.mContinueCount++;

            Close();
            GameManager.mPlayerData.Continue_InitFlight();
        }
        else
        {
            Singleton<GameManager>.instance.ToastMessage(LanguageScript.mDialog[0]);
        }
    }

    public void Btn_GiveUp()
    {
        Close();

        UIWindowResult.instance.InitWindow();
        UIWindowResult.instance.Open(false);
    }
}
