/*
 * Each frame while a game is in play, this copies every user's local position, scaled by 0.5066,
 * onto minimap markers. The first entry of GameManager.mUserList gets the crown unless it is the
 * player, and the player always gets its own marker. The user stored as CachedManager's
 * mUserKilledByAI gets the skull, and every other user takes the next free cursor. Any marker not
 * used this frame is parked at (9999, 9999).
 */
using UnityEngine;
using UnityEngine.UI;

public class MiniMap : Singleton<MiniMap>
{
    public Transform mMiniMapPlayer;
    public Transform mMiniMapCrown;
    public Transform mMiniMapSkull;
    /// <summary>
    /// Pool of cursor markers, handed out from index 0 each frame.
    /// </summary>
    public Transform[] mMiniMapCurser = new Transform[25];
    private int mNum;
    
    private void Update()
    {
        if (GameManager.mIsInGamePlaying == true)
        {
            // Reset so cursor assignment starts again from the first slot.
            mNum = 0;

            // 1등 유저가 플레이어 일때
            if (GameManager.mPlayerData == GameManager.mUserList[0])
            {
                mMiniMapPlayer.localPosition = GameManager.mUserList[0].CachedTransform.localPosition * 0.5066f;
                // The crown is hidden because the player's own marker already marks the first
                // user.
                mMiniMapCrown.localPosition = new Vector2(9999, 9999);
            }
            // 1등 유저가 플레이어가 아닐때
            else
            {
                // Example: a local position of (100, -40) becomes (50.66, -20.264) on the minimap.
                mMiniMapCrown.localPosition = GameManager.mUserList[0].CachedTransform.localPosition * 0.5066f;
            }

            // 2등 유저부터
            for (int i = 1; i < GameManager.mUserList.Count; i++)
            {
                // 유저가 플레이어일 때
                if (GameManager.mUserList[i] == GameManager.mPlayerData)
                {
                    mMiniMapPlayer.localPosition = GameManager.mUserList[i].CachedTransform.localPosition * 0.5066f;
                    // Skipping here means the player never uses up a cursor slot.
                    continue;
                }
                
                // AI 유저가 유저를 처치한 유저가 아닐때
                if (GameManager.mUserList[i] != Singleton<CachedManager>.instance.mUserKilledByAI)
                {
                    // Cursors are filled in order; the ones left over are parked below.
                    mMiniMapCurser[mNum].localPosition = GameManager.mUserList[i].CachedTransform.localPosition * 0.5066f;
                    mNum++;
                }                
                // 유저를 처치한 유저일때
                else
                {
                    mMiniMapSkull.localPosition = GameManager.mUserList[i].CachedTransform.localPosition * 0.5066f;
                }
            }

            // 유저가 처치한 유저가 없을때
            if (Singleton<CachedManager>.instance.mUserKilledByAI == null)
            {
                mMiniMapSkull.localPosition = new Vector2(9999, 9999);
            }


            // With four cursors used, mNum is 4 and slots 4 to 24 are parked.
            for (int i = mNum; i < mMiniMapCurser.Length; i++)
            {
                mMiniMapCurser[i].localPosition = new Vector2(9999, 9999);
            }
        }
    }
}
