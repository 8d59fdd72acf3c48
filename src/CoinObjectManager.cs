/*
 * Spawns mCoinCount pooled coins at random spawn points under the in-game object; a collected coin
 * is moved to a new point rather than despawned.
 */
using UnityEngine;

public class CoinObjectManager : Singleton<CoinObjectManager>
{
    public int mCoinCount = 30; // 맵 위 코인 수

    // 첫 코인 생성
    public void FirstSpawn_Coin()
    {
        Transform tInGameTrans = Singleton<GameSceneManager>.instance.mInGameSceneObject.transform;

        for (int i = 0; i < mCoinCount; i++)
        {
            ObjectPool.Spawn<CoinObjectControl>("@Coin", Singleton<ScoreObjectManager>.instance.RandomSpawnPoint(), tInGameTrans);
        }
    }
}
