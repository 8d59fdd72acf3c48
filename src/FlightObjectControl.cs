/*
 * Holds one plane's state and the routines that the player's and bots' classes build on. SetStat
 * turns the category's StatData row and the eight skill levels into live stats, while HitDamage
 * and HitCrashDamage filter hits and pass them to ApplyDamage, which credits the killer and starts
 * the destruction. The attack and skill cooldowns tick down by the game delta time in coroutines
 * that subclasses start. Regeneration runs on one-second waits. The skills set flags such as
 * mIsAntiDamage, mIsDash and mIsLaser, which the damage and stat code reads.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Plane logic shared by the player and the bots: stats from skill levels, missile and crash
/// damage, cooldowns, HP regeneration, firing and the six special skills.
/// </summary>
public class FlightObjectControl : BaseGameObject
{
    #region 캐시

    public SpriteRenderer mFlight_Image;
    public Image mFlight_Profile_Icon;
    public TMP_Text mFlight_Profile_NickName;
    public TMP_Text mFlight_Profile_Exp;

    public Transform mpFlightTrans;         // 회전하는 몸체
    public Transform mpFlightHeadTrans;     // 몸체 앞쪽 머리

    public SubFlightControl mSubFlightControl;
    public GameObject mShieldObject;

    public ScoreObjectControl mCrashScoreObjectControl;
    public FlightObjectControl mCrashFlightObjectControl;

    // 충돌 데미지 딜레이
    private WaitForSeconds mDelayCrash = new WaitForSeconds(0.2f);
    /// <summary>
    /// The one-second wait is reused for every regeneration tick, and each tick adds mHPRegen.
    /// </summary>
    private WaitForSeconds mRecoverDelay = new WaitForSeconds(1f);

    #endregion

    #region 오브젝트 스텟

    public int mAllyNum;                // 아군 넘버 (0 : 유저)
    public int mFlightType_Category;    // 기체 종류 0 ~ 5
    public int mFlightType_Num;         // 기체 스프라이트 번호

    public int mMissileDamage;          //기본 미사일 데미지
    public int mHPRegen;                //초당 체력 회복량
    public float mMissileCoolTime;      // 미사일 쿨타임
    public float mBulletSpeed;          // 미사일 스피드
    public float mTurnSpeed;            //회전 속도
    public float mSpecialCoolTime;      //특수기 쿨타임

    public float mSpawnAntiDamageTime = 3f; // 스폰 무적 시간
    public float mDashSpeedRate = 2f;       // 대쉬 속도 배율

    public int mFlight_Level;           //비행기 레벨
    public int mFlight_Grade;           //비행기 등급
    public bool mIsMaxLevel;            // 레벨 초과 여부
    public int mSkill_Point;            //스킬 포인트
    public bool mIsExtra_Point;         //미사용 포인트 유무
    /// <summary>
    /// In SetStat, index 0 sets regeneration, 1 max HP, 2 body damage, 3 bullet speed, 4 missile
    /// damage, 5 missile cooldown, 6 move speed and 7 special cooldown; each level indexes a
    /// per-level stat array.
    /// </summary>
    public int[] mSkillLevel = new int[8];      //스킬들의 레벨
    public int mGetTotalExp;            //캐릭터가 획득한 총 스코어 HUD에 표현됨
    public int mKillCount;              //킬수 체크
    public int mGetTotalCoin;           //획득 코인

    public FlightStat mStatData = new FlightStat();

    public bool mIsAntiDamage;          //피해 무시여부
    public bool mIsAntiCrashDamage;     // 충돌 대미지 무시 여부
    public bool mIsDash;                // 대쉬 중
    public bool mIsLaser;               // 광선 중

    #endregion

    #region 쿨타임

    public float mCurrentAttackCoolTimer;
    public float mCurrentSkillCoolTimer;

    /// <summary>
    /// The attack-ready flag turns true once the timer reaches 0, which is where the tick coroutine
    /// clamps it.
    /// </summary>
    public bool mIsCanAttack
    {
        get { return mCurrentAttackCoolTimer <= 0; }
    }

    public bool mIsSkillReady
    {
        get { return mCurrentSkillCoolTimer <= 0; }
    }

    protected Coroutine mAttackCooltimeCheckCoroutine;
    protected Coroutine mSkillCoolTimeCheckCoroutine;
    protected Coroutine mHP_RecoverCoroutine;

    #endregion

    /// <summary>
    /// What both kinds need after their own set-up.
    /// </summary>
    public virtual void InitFlight(int tFlightType_Num, int tAllyNum)
    {
        mIsDestroy = false;
        mHPGaugeObject.SetActive(true);
        mObjectAnimator.SetTrigger("ReStart");
        mSubFlightControl.DeActiveSkill_SubFlight();
        mShieldObject.SetActive(false);
    }

    public virtual void SetStat()
    {
        StatData tStatData = Singleton<StatData>.instance;
        // The stat row is chosen by plane category, 0 to 5.
        mStatData = tStatData.FlightStats[mFlightType_Category];

        // Continue_InitFlight's grade bands
        if (mFlight_Level < 15)
        {
            // Levels 0 to 14 give grade 0, levels 15 to 29 grade 1, levels 30 to 44 grade 2, and
            // level 45 and above grade 3.
            mFlight_Grade = 0;
        }
        else if (mFlight_Level < 30)
        {
            mFlight_Grade = 1;
        }
        else if (mFlight_Level < 45)
        {
            mFlight_Grade = 2;
        }
        else
        {
            mFlight_Grade = 3;
        }

        // A higher max HP keeps the HP already lost.
        double tMaxHP = mStatData.MaxHP[mSkillLevel[1]];
        if (tMaxHP > mMaxHP)
        {
            // For example, with a max of 100 and 80 HP left, a new max of 120 raises HP to 100,
            // still 20 below the top.
            mCurrentHP += tMaxHP - mMaxHP;
        }
        mMaxHP = tMaxHP;

        mHPRegen = mStatData.HPRegen[mSkillLevel[0]];
        mBodyDamage = mStatData.BodyDamage[mSkillLevel[2]];
        // Bullet speed, missile cooldown and move speed are each a global base times a per-level
        // rate.
        mBulletSpeed = tStatData.BulletSpeed * mStatData.BulletSpeed[mSkillLevel[3]];
        mMissileDamage = mStatData.MissileDamage[mSkillLevel[4]];
        mMissileCoolTime = tStatData.Flight_BaseAttackCoolTime * mStatData.MissileCoolTime[mSkillLevel[5]];
        mMaxMoveSpeed = tStatData.Flight_BaseMoveSpeed * mStatData.MoveSpeed[mSkillLevel[6]];
        mSpecialCoolTime = mStatData.SpecialRegen[mSkillLevel[7]];
        mTurnSpeed = tStatData.FlightTurnSpeed;
        mCritical = mStatData.Critical;

        // Dash is applied after everything has been recomputed from scratch, so calling SetStat
        // again never compounds it; a move speed of 5 with a dash rate of 2 becomes 10.
        if (mIsDash)
        {
            mMaxMoveSpeed *= mDashSpeedRate;
            mBodyDamage = (int)(mBodyDamage * mStatData.Special_DashDamageRate);
        }
    }

    /// <summary>
    /// Undoes the last life before Flight_User rebuilds it; every skill point is handed back.
    /// </summary>
    public virtual void Continue_InitFlight()
    {
        for (int i = 0; i < 8; i++)
        {
            // All eight skill levels return to 0 and the max-level flag is cleared; mFlight_Level
            // and mSkill_Point are not changed here.
            mSkillLevel[i] = 0;
        }
        mIsMaxLevel = false;

        mIsDash = false;
        mIsLaser = false;
        mShieldObject.SetActive(false);
        mSubFlightControl.DeActiveSkill_SubFlight();

        mHPGaugeObject.SetActive(true);
    }

    public virtual void DoDestroyAni()
    {
        // Once mIsDestroy is set, damage, scoring, regeneration and the laser loop all stop acting
        // on this plane.
        mIsDestroy = true;
        mObjectAnimator.SetTrigger("DoDestroy");
        mHPGaugeObject.SetActive(false);
        mSubFlightControl.DeActiveSkill_SubFlight();
    }

    public virtual void Dead_To_ReStart() { }

    public virtual void ContactWall() { }

    public virtual void TracingUser() { }

    #region Damage

    // 미사일 피격 데미지
    public override void HitDamage(int tDamage, int tAllyNum, BaseGameObject tObject = null, System.Action tAction = null)
    {
        // Destroyed or invulnerable planes are checked first, and friendly fire second.
        if (mIsDestroy || mIsAntiDamage)
        {
            return;
        }

        if (tAllyNum == mAllyNum) // 아군 미사일이면
        {
            return;
        }

        // The same roll as ScoreObjectControl's: a critical counts double.
        mCriticalNum = Random.Range(0, 100);
        if (tObject != null && mCriticalNum < tObject.mCritical)
        {
            tDamage *= 2;
        }

        // The callback below runs after any damage that gets through, lethal or not.
        ApplyDamage(tDamage, tObject);

        if (tAction != null)
        {
            tAction();
        }
    }

    // 충돌 피격 데미지
    public override void HitCrashDamage(int tDamage, BaseGameObject tObject = null, System.Action tAction = null)
    {
        if (mIsDestroy || mIsAntiDamage || mIsAntiCrashDamage)
        {
            return;
        }

        // Crash damage has no ally check, and the 0.2-second crash immunity starts only when the
        // plane survives.
        if (ApplyDamage(tDamage, tObject))
        {
            // One contact is traded once.
            mIsAntiCrashDamage = true;
            StartCoroutine(DelayCrashDamage());
        }

        if (tAction != null)
        {
            tAction();
        }
    }

    // Returns whether the plane survived the hit.
    private bool ApplyDamage(int tDamage, BaseGameObject tObject)
    {
        // A hit equal to the HP left is lethal: 30 HP taking 30 damage dies.
        if (mCurrentHP <= tDamage)   //죽을때
        {
            mCurrentHP = 0;
            mHPGauge.fillAmount = 0;

            if (tObject != null)
            {
                // The killer gets 10 per level of the victim.
                tObject.GetScore(mFlight_Level * 10, true, mObject_NickName);
            }

            if (mAllyNum == 0)
            {
                // Each cast leaves its field null when the killer is not of that type.
                Singleton<CachedManager>.instance.mUserKilledByAI = tObject as FlightObjectControl;
                Singleton<CachedManager>.instance.mUserKilledByObject = tObject as ScoreObjectControl;
            }

            DoDestroyAni();
            return false;
        }

        mCurrentHP -= tDamage;
        // The gauge shows the HP fraction left, so 30 of 120 fills a quarter.
        mHPGauge.fillAmount = (float)(mCurrentHP / mMaxHP);
        DoHitAni();
        return true;
    }

    IEnumerator DelayCrashDamage()
    {
        yield return mDelayCrash;

        mIsAntiCrashDamage = false;
    }

    #endregion

    /// <summary>
    /// Bots' experience and levels.
    /// </summary>
    public override void GetScore(int tExp, bool tIsFlight, string tName = null)
    {
        if (mIsDestroy)
        {
            return;
        }

        if (tIsFlight)
        {
            mKillCount++;
            // Kills give half the exp, truncated, so 15 becomes 7.
            mGetTotalExp += (int)(tExp * 0.5f);
        }
        else
        {
            mGetTotalExp += tExp;
        }

        mFlight_Profile_Exp.SetText(Singleton<GameManager>.instance.ScoreToString(mGetTotalExp));

        // The loop can gain several levels at once and grants one skill point per level, indexing
        // LevelUp_EXP by the current level; it stops for good at 45.
        while (!mIsMaxLevel && mGetTotalExp >= Singleton<StatData>.instance.LevelUp_EXP[mFlight_Level])
        {
            mFlight_Level++;
            mSkill_Point++;

            if (mFlight_Level == 45)
            {
                mIsMaxLevel = true;
            }
        }
    }

    #region 쿨타임

    protected IEnumerator AttackCooltimeCheckUpdate()
    {
        while (true)
        {
            if (mCurrentAttackCoolTimer > 0)
            {
                // The timer counts down by the game delta time and never goes below 0; the loop
                // runs until whoever holds the coroutine stops it.
                mCurrentAttackCoolTimer = Mathf.Max(mCurrentAttackCoolTimer - GameManager.mGameDeltaTime, 0);
            }

            yield return null;
        }
    }

    protected IEnumerator SkillCoolTimeCheckUpdate()
    {
        while (true)
        {
            if (mCurrentSkillCoolTimer > 0)
            {
                mCurrentSkillCoolTimer = Mathf.Max(mCurrentSkillCoolTimer - GameManager.mGameDeltaTime, 0);
            }

            yield return null;
        }
    }

    // Adds to the cooldown left, not below 0.
    public void Set_CurrentSkillCoolTime(float tTime)
    {
        // A negative time shortens the wait: 3 left plus -5 gives 0, so the skill is ready at
        // once.
        mCurrentSkillCoolTimer = Mathf.Max(mCurrentSkillCoolTimer + tTime, 0);
    }

    protected IEnumerator SpawnAntiDamage()
    {
        mIsAntiDamage = true;
        // Spawn protection waits on a WaitForSeconds, not on GameManager's game delta time.
        yield return new WaitForSeconds(mSpawnAntiDamageTime);
        mIsAntiDamage = false;
    }

    protected void DoHP_Recover()
    {
        mHP_RecoverCoroutine = StartCoroutine(HP_RecoverUpdate());
    }

    private IEnumerator HP_RecoverUpdate()
    {
        while (true)
        {
            // Waiting comes first, so the first heal lands one second after start; a destroyed
            // plane skips the tick but the loop goes on.
            yield return mRecoverDelay;

            if (!mIsDestroy)
            {
                if (mCurrentHP < mMaxHP)
                {
                    mCurrentHP = System.Math.Min(mCurrentHP + mHPRegen, mMaxHP);
                }
                mHPGauge.fillAmount = (float)(mCurrentHP / mMaxHP);
            }
        }
    }

    #endregion

    // 발사
    protected void DoFireAttack()
    {
        // The cooldown restarts before the shot; the direction points from the body to the head,
        // which is the plane's forward.
        mCurrentAttackCoolTimer = mMissileCoolTime;

        BulletManager.SpawnBullet((int)Bullet.BULLET_TYPE.NORMAL, mAllyNum, mMissileDamage,
            (int)Bullet.BULLET_MOVE_TYPE.NOMAL, mBulletSpeed, mpFlightHeadTrans.position - mpFlightTrans.position, mpFlightHeadTrans.position, this);
    }

    #region 특수 스킬

    protected void Skill_Heal()
    {
        // The heal is clamped at max HP and the gauge is refreshed to match.
        mCurrentHP = System.Math.Min(mCurrentHP + mStatData.Special_HealAmount, mMaxHP);
        mHPGauge.fillAmount = (float)(mCurrentHP / mMaxHP);
    }

    protected void Skill_Laser()
    {
        StartCoroutine(LaserUpdate());
    }

    // Fires every frame for the laser time.
    private IEnumerator LaserUpdate()
    {
        mIsLaser = true;
        float tTimer = mStatData.Special_LaserTime;
        // The laser fires every frame without checking mIsCanAttack, and stops when the time runs
        // out, when the plane is destroyed, or when mIsLaser is cleared, as Continue_InitFlight
        // does.
        while (mIsLaser && !mIsDestroy && tTimer > 0)
        {
            DoFireAttack();
            tTimer -= GameManager.mGameDeltaTime;
            yield return null;
        }
        mIsLaser = false;
    }

    protected void Skill_Summon()
    {
        mSubFlightControl.ActiveSkill_SubFlight(mStatData.Special_DroneTime);
    }

    protected void Skill_Shield()
    {
        StartCoroutine(ShieldUpdate());
    }

    private IEnumerator ShieldUpdate()
    {
        mShieldObject.SetActive(true);
        // The shield reuses mIsAntiDamage, so while it is up HitDamage and HitCrashDamage both
        // return at once.
        mIsAntiDamage = true;
        yield return new WaitForSeconds(mStatData.Special_ShieldTime);
        mIsAntiDamage = false;
        mShieldObject.SetActive(false);
    }

    protected void Skill_Dash()
    {
        StartCoroutine(DashUpdate());
    }

    private IEnumerator DashUpdate()
    {
        mIsDash = true;
        // Recomputing with mIsDash set applies the dash multipliers, and the second SetStat after
        // the wait recomputes without them.
        SetStat();
        yield return new WaitForSeconds(mStatData.Special_DashTime);
        mIsDash = false;
        SetStat();
    }

    // Every plane of another ally and every shape within range takes the blast.
    protected void Skill_Boom()
    {
        // The blast damage is missile damage times the boom rate, truncated: 20 at a rate of 1.5
        // gives 30.
        int tDamage = (int)(mMissileDamage * mStatData.Special_BoomDamageRate);
        float tRange = mStatData.Special_BoomRange;

        for (int i = 0; i < GameManager.mUserList.Count; i++)
        {
            FlightObjectControl tFlight = GameManager.mUserList[i];
            // Distance is measured between root transforms; destroyed planes in range are still
            // called, and their HitDamage returns at once.
            if (tFlight.mAllyNum != mAllyNum && Vector3.Distance(tFlight.CachedTransform.position, CachedTransform.position) <= tRange)
            {
                tFlight.HitDamage(tDamage, mAllyNum, this);
            }
        }

        ScoreObjectManager tManager = Singleton<ScoreObjectManager>.instance;
        // Every shape in all five shape lists is checked, with no ally test.
        foreach (var tList in new[] { tManager.ScoreObjectList_0, tManager.ScoreObjectList_1, tManager.ScoreObjectList_2, tManager.ScoreObjectList_3, tManager.ScoreObjectList_4 })
        {
            foreach (ScoreObjectControl tObject in tList)
            {
                if (Vector3.Distance(tObject.CachedTransform.position, CachedTransform.position) <= tRange)
                {
                    tObject.HitDamage(tDamage, mAllyNum, this);
                }
            }
        }
    }

    #endregion
}
