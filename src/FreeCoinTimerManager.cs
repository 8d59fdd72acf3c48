using System;
using UnityEngine;

/// <summary>
/// Counts the wait for the next free coins down, also across the time the game was closed.
/// </summary>
public class FreeCoinTimerManager : Singleton<FreeCoinTimerManager>
{
    public bool mIsRunTimer;

    private void Update()
    {
        // At launch and on resume the time since the last exit is taken off first.
        if (!mIsRunTimer)
        {
            DateTime tExitTime;
            if (DateTime.TryParse(GameManager.mExitDataTime, out tExitTime))
            {
                GameManager.mFreeCoinTimer -= (float)(DateTime.Now - tExitTime).TotalSeconds;
            }
            mIsRunTimer = true;
        }

        if (GameManager.mIsReadyFreeCoin == 0)
        {
            GameManager.mFreeCoinTimer -= Time.deltaTime;

            if (GameManager.mFreeCoinTimer <= 0)
            {
                GameManager.mFreeCoinTimer = 0;
                GameManager.mIsReadyFreeCoin = 1;
            }
        }
    }
}
