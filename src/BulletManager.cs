/*
 * Takes a pooled "@Bullet" at the given position, parents it under the in-game object, and hands
 * it its ally, damage, motion, direction and owner.
 */
using UnityEngine;

public static class BulletManager
{
    // 미사일 발사
    public static void SpawnBullet(int tBulletType, int tAllyNum, int tDamage, int tMoveType, float tSpeed, Vector3 tDirection, Vector3 tPosition, FlightObjectControl tOwner)
    {
        Bullet tBullet = ObjectPool.Spawn<Bullet>("@Bullet", tPosition, Singleton<GameSceneManager>.instance.mInGameSceneObject.transform);
        tBullet.InitBullet(tAllyNum, tDamage, tMoveType, tSpeed, tDirection, tOwner);
    }
}
