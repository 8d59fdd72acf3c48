using System.Linq;
using UnityEngine;
using Xunit;

public class HudTests : GameTest
{
    // Every frame the cursors show, in rank order, the bots other than the leader and the
    // killer; the rest are parked.
    [Fact]
    public void MiniMapFillsCursorsInOrderAndParksTheRest()
    {
        Play();
        MiniMap tMiniMap = Singleton<MiniMap>.instance;
        FlightObjectControl tKiller = GameManager.mUserList.Where(f => f != Player).ElementAt(5);
        Cached.mUserKilledByAI = tKiller;
        Host.Run(0.5f);

        var tShown = GameManager.mUserList.Skip(1).Where(f => f != Player && f != tKiller).ToList();
        Vector3 tParked = new Vector2(9999, 9999);
        for (int i = 0; i < tMiniMap.mMiniMapCurser.Length; i++)
        {
            Vector3 tCursor = tMiniMap.mMiniMapCurser[i].localPosition;
            Assert.True(i < tShown.Count ? (tCursor - tShown[i].CachedTransform.localPosition * 0.5066f).magnitude < 0.5f : tCursor == tParked);
        }
        Assert.NotEqual(tParked, tMiniMap.mMiniMapSkull.localPosition);
    }
}
