using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What planes and shapes share: HP, body damage, critical roll, gauges and the damage and score
/// entry points, empty where a kind does nothing.
/// </summary>
public class BaseGameObject : ObjectBase
{
    #region 오브젝트 스텟

    public double mMaxHP;
    public double mCurrentHP;
    public int mBodyDamage;             //기본 바디 데미지
    public int mCritical;               // 크리티컬 퍼센트
    public int mCriticalNum;            // 크리티컬 판정 값
    public float mMaxMoveSpeed;         // 최대 이동속도
    public string mObject_NickName;

    public bool mIsDead // 사망상태 반환
    {
        get { return mCurrentHP <= 0; }
    }
    public bool mIsDestroy; // 파괴 상태
    public bool mIsHitAni; // 피격 애니메이션 상태

    #endregion

    #region Hp Gauge

    public GameObject mHPGaugeObject; // 체력바 오브젝트
    public Image mHPGauge; // 체력바
    public Image mHPLerpGauge; // 따라오는 체력바
    public HPControl mHPControl;

    #endregion

    public Animator mObjectAnimator; // 애니메이터

    public Collider2D mCollider; // 콜라이더

    public virtual void HitDamage(int tDamage, int tAllyNum, BaseGameObject tObject = null, System.Action tAction = null) { }

    public virtual void HitCrashDamage(int tDamage, BaseGameObject tObject = null, System.Action tAction = null) { }

    public virtual void GetScore(int tExp, bool tIsFlight, string tName = null) { }

    public virtual void DoHitAni() { }

    public virtual void DoEndHitAni() { }

    public virtual void DoRandomReset() { }

    public void ColliderEnable()
    {
        mCollider.enabled = true;
    }

    public void ColliderDisable()
    {
        mCollider.enabled = false;
    }
}
