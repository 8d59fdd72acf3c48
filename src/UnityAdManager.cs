/*
 * Starts Unity Monetization in Start and shows the "rewardedVideo" placement on request. The
 * reward type is stored before showing, and the finish callback reads it to choose which window
 * grants the reward. A reward is granted only when the ad reports Finished.
 */
using UnityEngine;
using UnityEngine.Monetization;

public class UnityAdManager : MonoBehaviour
{
    private string mPlacementID = "rewardedVideo";
    private string mGameId = "YOUR_GAME_ID";
    /// <summary>
    /// 0 pays the free-coin window, 1 the result window, and 2 starts the trial in the main window.
    /// Any other value grants nothing.
    /// </summary>
    private int mRewardType;
    private bool mTestMode = false;

    private void Start()
    {
        Monetization.Initialize(mGameId, mTestMode);
    }

    // 리워드 광고 상태
    public bool IsReadyRewardAD_Unity()
    {
        return Monetization.IsReady(mPlacementID);
    }

    // 리워드 광고 시청
    public void Show_RewardAD(int tType)
    {
        mRewardType = tType;
        ShowAdCallbacks options = new ShowAdCallbacks();
        // Registered before Show, so the result is delivered through HandleShowResult.
        options.finishCallback = HandleShowResult;
        ShowAdPlacementContent ad = Monetization.GetPlacementContent(mPlacementID) as ShowAdPlacementContent;
        ad.Show(options);
    }

    // 유니티 광고 리워드 콜백
    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                {
                    if (mRewardType == 0)
                    {
                        // 광고 시청 성공시 코인보상
                        UIWindowFreeCoin.instance.GetReward_VideoAD();
                    }
                    else if (mRewardType == 1)
                    {
                        UIWindowResult.instance.GetCoinReward();
                    }
                    else if (mRewardType == 2)
                    {
                        UIWindowMain.instance.Trial_RewardStart();
                    }
                    break;
                }
            // Skipped and failed views grant no reward.
            case ShowResult.Skipped:
                {

                    break;
                }
            case ShowResult.Failed:
                {

                    break;
                }
        }
    }
}
