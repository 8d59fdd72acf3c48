/// <summary>
/// When GetReward_VideoAD is called, it pays mRewardCoin, clears the ready flag, sets the timer to
/// mFreeCoinWaitTime seconds for FreeCoinTimerManager to count down, and saves both values.
/// </summary>
public class UIWindowFreeCoin : UIWindow
{
    public static UIWindowFreeCoin instance;

    public int mRewardCoin = 100;           // 무료 코인 보상
    public float mFreeCoinWaitTime = 1800f; // 다음 무료 코인까지 (초)

    private void Awake()
    {
        instance = this;
    }

    // 광고 시청 완료
    public void GetReward_VideoAD()
    {
        GameManager.SetChangeUser_Coin(mRewardCoin);

        GameManager.mIsReadyFreeCoin = 0;
        GameManager.mFreeCoinTimer = mFreeCoinWaitTime;

        GameManager.SaveData_ReadyFreeCoin();
        GameManager.SaveData_FreeCoinTimer();
    }
}
