using System.Linq;
using UnityEngine;
using Xunit;

public class HudTests : GameTest
{
    // Job 13: every frame one cursor a bot other than the leader and the killer, the rest parked.
    [Fact]
    public void MiniMapFillsCursorsInOrderAndParksTheRest()
    {
        Play();
        MiniMap tMiniMap = Singleton<MiniMap>.instance;
        FlightObjectControl tKiller = GameManager.mUserList.Last(f => f != Player);
        Cached.mUserKilledByAI = tKiller;
        Host.Run(0.5f);

        int tShown = GameManager.mUserList.Skip(1).Count(f => f != Player && f != tKiller);
        Vector3 tParked = new Vector2(9999, 9999);
        for (int i = 0; i < tMiniMap.mMiniMapCurser.Length; i++)
        {
            Assert.Equal(i >= tShown, tMiniMap.mMiniMapCurser[i].localPosition == tParked);
        }
        Assert.NotEqual(tParked, tMiniMap.mMiniMapSkull.localPosition);
    }
}
