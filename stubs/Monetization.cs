// Stand-in for the Unity Ads rewarded-video service (UnityEngine.Monetization). Unpaid: no ad is
// ready and a shown ad ends Failed. Only a test's own call to SetResultForTest gives another result.
namespace UnityEngine.Monetization
{
    public enum ShowResult
    {
        Finished,
        Skipped,
        Failed
    }

    public delegate void FinishCallback(ShowResult result);

    public class ShowAdCallbacks
    {
        public FinishCallback finishCallback;
    }

    public class PlacementContent
    {
    }

    public class ShowAdPlacementContent : PlacementContent
    {
        public void Show(ShowAdCallbacks callbacks)
        {
            callbacks.finishCallback?.Invoke(Monetization.sResult);
        }
    }

    public static class Monetization
    {
        internal static ShowResult sResult = ShowResult.Failed;

        public static bool isInitialized { get; private set; }

        public static void SetResultForTest(ShowResult tResult)
        {
            sResult = tResult;
        }

        public static void Initialize(string gameId, bool testMode)
        {
            isInitialized = true;
        }

        public static bool IsReady(string placementId)
        {
            return sResult != ShowResult.Failed;
        }

        public static PlacementContent GetPlacementContent(string placementId)
        {
            return new ShowAdPlacementContent();
        }
    }
}
