using UnityEngine;

/// <summary>
/// HP gauge of a shape: the gauge shows HP over max HP and the lerp gauge follows it.
/// </summary>
public class HPControl : MonoBehaviour
{
    public BaseGameObject mObject;
    public float mLerpSpeed = 5f;

    public void RefreshGauge()
    {
        mObject.mHPGauge.fillAmount = (float)(mObject.mCurrentHP / mObject.mMaxHP);
    }

    private void Update()
    {
        mObject.mHPLerpGauge.fillAmount = Mathf.Lerp(mObject.mHPLerpGauge.fillAmount, mObject.mHPGauge.fillAmount, mLerpSpeed * GameManager.mGameDeltaTime);
    }
}
