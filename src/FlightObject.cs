using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Parameterless callback type for plane control events.
/// </summary>
public delegate void DelegateFlightControl();

/// <summary>
/// Shared state for planes: stats, levelling fields and the two damage paths (missile hits and
/// crash hits).
/// </summary>
public class FlightObject : ObjectBase
{

    #region 캐시


    // 충돌 데미지 딜레이
    private WaitForSeconds mDelayCrash = new WaitForSeconds(0.2f);

    #endregion

    #region 오브젝트 스텟

    public int mMissileDamage;          //기본 미사일 데미지
    public int mBodyDamage;             //기본 바디 데미지

    public double mMaxHP;
    public double mCurrentHP;
    public int mHPRegen;                //초당 체력 회복량

    public float mMissileCoolTime;      // 미사일 쿨타임
    public float mBulletSpeed = 18;     // 미사일 스피드

    public float mMoveSpeedRate;        // 이동속도 배율
    public float mMaxMoveSpeed;         // 최대 이동속도

    public int mCritical;               // 크리티컬 퍼센트

    public float mSpecialCoolTime;      //특수기 스킬 스탯
    public float mAttackCooltime;       // 일반 미사일 스킬 스탯
    public string mFlight_NickName;

    public int mSpecial_HPRecovery;             // 특수스킬 1 : 체력회복
    public float mSpecial_LazerTime;            // 특수스킬 2 : 광선
    public int mSpecial_SubFlight_Count;        // 특수스킬 3 : 부하기 숫자
    public int mSpecial_SubFlight_MissileDamage; //특수스킬 3 : 부하기 스텟 (미사일데미지)
    public int mSpecial_SubFlight_BodyDamage;   //특수스킬 3 : 부하기 스텟 (바디데미지)
    public int mSpecial_SubFlight_MaxHP;        //특수스킬 3 : 부하기 스텟 (최대체력)
    public int mSpecial_SubFlight_HPRegen;      //특수스킬 3 : 부하기 스텟 (초당회복력)
    public float mSpecial_SubFlight_MissileCoolTime;   //특수스킬 3 : 부하기 스텟 (미사일 쿨타임)
    public float mSpecial_SubFlight_TurnSpeed;  //특수스킬 3 : 부하기 스텟 (이동속도)
    public int mSpecial_SubFlight_Critical;     //특수스킬 3 : 부하기 스텟 (치명타
    public float mSpecial_Shield;               // 특수스킬 4 : 쉴드
    public int mSpecial_DashDamageRate;       // 특수스킬 5 : 대쉬데미지
    public float mSpecial_DashTime;             // 특수스킬 5 : 대쉬지속 시간
    public int mSpecial_BoomRange;            // 특수스킬 6 : 범위공격
    public float mSpecial_BoomDamageRate;         // 특수스킬 6 : 공격력 배율


    public float mTurnSpeed = 0.5f; //회전 속도

    public int mFlight_Num;             //비행기 넘버
    public int mFlightType_Num;
    public bool mIsDestory;             //파괴 여부
    public bool mIsAntiDamage;          //피해 무시여부
    public bool mIsAnitiCrashDamage;    // 충돌 대미지 무시 여부

    public float mHPRecover_Time = 10;  // HP 재생 시간

    public int mFlight_Level;           //비행기 레벨
    public int mFlight_Grade;           //비행기 등급
    public bool mIsMaxLevel;            // 레벨 초과 여부
    public int mSkill_Point;            //스킬 포인트
    public bool mIsExtra_Point;         //미사용 포인트 유무
    public int[] mSkillLevel = new int[8];      //스킬들의 레벨
    public int mGetTotalScore;           //캐릭터가 획득한 총 스코어 HUD에 표현됨 
    public int mGetTotalExp;            //캐릭터가 획득한 총 스코어 HUD에 표현됨
    public int mKillCount;              //킬수 체크
    public bool mIsAI;
    public FlightStat mStatData = new FlightStat();


    public GameObject mHPGaugeObject;
    public Image mHPGauge;
    #endregion

    /// <summary>
    /// Missile damage path. Hits that share the target's mFlight_Num count as friendly fire and are
    /// ignored.
    /// </summary>
    public void HitDamage(int tDamage, int tFlight_Num, ActorControl tUser = null, SOControl tObject = null, System.Action tAction = null)
    {
        if(mIsDestory || mIsAntiDamage)
        {
            return;
        }

        if(tFlight_Num == mFlight_Num) // 아군 미사일이면
        {
            return;
        }

        // A hit that exactly equals the remaining HP also kills.
        if(mCurrentHP <= tDamage)   //죽을때
        {
            mCurrentHP = 0;

            mHPGauge.fillAmount = (float)(mCurrentHP / mMaxHP);

            Singleton<CachedManager>.instance.mUserKilledByAI = null;
            Singleton<CachedManager>.instance.mUserKilledByObject = null;

            if(tUser != null)
            {
                if (!tUser.mIsDead)
                {
                    // The killer gets 10 score per level of the victim, e.g. a level 7 plane is
                    // worth 70.
                    tUser.GetScore(mFlight_Level * 10, mFlight_Level * 10, mIsAI, mFlight_NickName);
                }
            }
            DoDestroyAni();
        }
        else
        {
            mCurrentHP -= tDamage;
            DoHitAni();

            mHPGauge.fillAmount = (float)(mCurrentHP / mMaxHP);
        }

        // The callback runs after the damage is applied, both when the plane dies and when it
        // survives.
        if(tAction != null)
        {
            tAction();
        }
    }

    /// <summary>
    /// Crash damage path. After a surviving hit the plane ignores further crash damage for the
    /// mDelayCrash interval so one overlapping contact cannot hit every frame.
    /// </summary>
    public void HitDamage(int tDamage, float tDamageCoolTime, System.Action tAction = null, ActorControl tUser = null, SOControl tObject = null)
    {
        if (mIsDestory || mIsAntiDamage || mIsAnitiCrashDamage)
        {
            return;
        }

        if (mCurrentHP <= tDamage)   //죽을때
        {
            mCurrentHP = 0;

            mHPGauge.fillAmount = (float)(mCurrentHP / mMaxHP);

            if (tUser != null)
            {
                if (!tUser.mIsDead)
                {
                    tUser.GetScore(mFlight_Level * 10, mFlight_Level * 10, mIsAI, mFlight_NickName);
                }

                if (!mIsAI)
                {
                    Singleton<CachedManager>.instance.mUserKilledByAI = null;
                    Singleton<CachedManager>.instance.mUserKilledByObject = null;
                }
            }
            if (tObject != null && !mIsAI)
            {
                Singleton<CachedManager>.instance.mUserKilledByAI = null;
                Singleton<CachedManager>.instance.mUserKilledByObject = null;
            }
            DoDestroyAni();
        }
        else
        {
            mCurrentHP -= tDamage;

            mHPGauge.fillAmount = (float)(mCurrentHP / mMaxHP);

            // Set before the delay coroutine starts; DelayCrashDamage is the only place that
            // clears it.
            mIsAnitiCrashDamage = true;

            DoHitAni();

            StartCoroutine(DelayCrashDamage());
        }

        if (tAction != null)
        {
            tAction();
        }
    }

    IEnumerator DelayCrashDamage()
    {
        yield return mDelayCrash;

        mIsAnitiCrashDamage = false;
    }

    /// <summary>
    /// Overridden by subclasses; the base versions do nothing.
    /// </summary>
    public virtual void DoDestroyAni() { }

    public virtual void DoHitAni() { }
}
