public class CoinObjectControl : ObjectBase
{
    // 코인 획득
    public void Get_Coin(int tAllyNum)
    {
        // Only the player (ally 0) keeps coins.
        if (tAllyNum == 0)
        {
            GameManager.mPlayerData.mGetTotalCoin++;
        }

        CachedTransform.position = Singleton<ScoreObjectManager>.instance.RandomSpawnPoint();
    }
}
