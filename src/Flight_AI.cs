using System.Collections;
using UnityEngine;

/// <summary>
/// A bot: flies ahead turning toward a heading that changes every few seconds, fires when it can,
/// uses its special skill when ready, chases the player for a while after entering its area, and
/// starts again at a random place a few seconds after being destroyed.
/// </summary>
public class Flight_AI : FlightObjectControl
{
    public float mDirectionChangeTime = 4f;     // 방향 전환 주기
    public float mTracingTime = 3f;             // 유저 추적 시간
    public float mReSpawnTime = 3f;             // 재생성 시간

    protected Vector3 mTargetDirection;
    protected float mDirectionTimer;
    protected float mTracingTimer;

    public override void InitFlight(int tFlightType_Num, int tAllyNum)
    {
        mFlightType_Category = tFlightType_Num;
        // Sprites are laid out as the player's, four slots per category.
        mFlightType_Num = tFlightType_Num * 4;
        // InitInGame passes mAllyNum - 1; ally 0 is the player's.
        mAllyNum = tAllyNum + 1;

        mFlight_Level = 1;
        mSkill_Point = 0;
        mKillCount = 0;
        mGetTotalExp = 0;
        mIsMaxLevel = false;
        for (int i = 0; i < 8; i++)
        {
            mSkillLevel[i] = 0;
        }

        mFlight_Image.sprite = Singleton<CachedManager>.instance.mAIFlight_Sprite[mFlightType_Num];
        mFlight_Profile_NickName.SetText(mObject_NickName);
        mFlight_Profile_Exp.SetText(Singleton<GameManager>.instance.ScoreToString(mGetTotalExp));

        SetStat();
        mCurrentHP = mMaxHP;
        mHPGauge.fillAmount = 1f;
        mCurrentSkillCoolTimer = mSpecialCoolTime;

        mTracingTimer = 0;
        ChangeDirection();

        if (mAttackCooltimeCheckCoroutine == null)
        {
            mAttackCooltimeCheckCoroutine = StartCoroutine(AttackCooltimeCheckUpdate());
        }
        if (mSkillCoolTimeCheckCoroutine == null)
        {
            mSkillCoolTimeCheckCoroutine = StartCoroutine(SkillCoolTimeCheckUpdate());
        }
        if (mHP_RecoverCoroutine == null)
        {
            DoHP_Recover();
        }

        base.InitFlight(tFlightType_Num, tAllyNum);
    }

    private void Update()
    {
        if (mIsDestroy)
        {
            return;
        }

        if (mIsCanAttack)
        {
            DoFireAttack();
        }

        if (mIsSkillReady)
        {
            UseSkill();
        }

        mDirectionTimer -= GameManager.mGameDeltaTime;
        if (mDirectionTimer <= 0)
        {
            ChangeDirection();
        }

        // 유저 추적
        if (mTracingTimer > 0)
        {
            mTracingTimer -= GameManager.mGameDeltaTime;
            if (GameManager.mPlayerData != null && !GameManager.mPlayerData.mIsDestroy)
            {
                mTargetDirection = GameManager.mPlayerData.CachedTransform.position - CachedTransform.position;
            }
        }

        if (!mIsDash)
        {
            mpFlightTrans.rotation = Quaternion.Slerp(mpFlightTrans.rotation, Quaternion.LookRotation(Vector3.forward, mTargetDirection), mTurnSpeed * GameManager.mGameDeltaTime);
        }

        CachedTransform.Translate((mpFlightHeadTrans.position - mpFlightTrans.position).normalized * mMaxMoveSpeed * GameManager.mGameDeltaTime, Space.World);
    }

    private void ChangeDirection()
    {
        mDirectionTimer = mDirectionChangeTime;
        mTargetDirection = new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), 0);
    }

    private void UseSkill()
    {
        mCurrentSkillCoolTimer = mSpecialCoolTime;

        switch (mFlightType_Category)
        {
            case 0:
                Skill_Heal();
                break;
            case 1:
                Skill_Laser();
                break;
            case 2:
                Skill_Summon();
                break;
            case 3:
                Skill_Shield();
                break;
            case 4:
                Skill_Dash();
                break;
            case 5:
                Skill_Boom();
                break;
        }
    }

    // 벽에 닿으면 가운데로
    public override void ContactWall()
    {
        mDirectionTimer = mDirectionChangeTime;
        mTargetDirection = -CachedTransform.position;
    }

    public override void TracingUser()
    {
        mTracingTimer = mTracingTime;
    }

    /// <summary>
    /// Experience as the player's; each point of a level-up goes to a random skill below 7.
    /// </summary>
    public override void GetScore(int tExp, bool tIsFlight, string tName = null)
    {
        base.GetScore(tExp, tIsFlight, tName);

        if (mSkill_Point > 0)
        {
            while (mSkill_Point > 0)
            {
                int tSkill = Random.Range(0, 8);
                if (mSkillLevel[tSkill] < 7)
                {
                    mSkillLevel[tSkill]++;
                    mSkill_Point--;
                }
            }
            SetStat();
        }
    }

    public override void DoDestroyAni()
    {
        base.DoDestroyAni();

        StartCoroutine(ReSpawn());
    }

    private IEnumerator ReSpawn()
    {
        yield return new WaitForSeconds(mReSpawnTime);

        CachedTransform.position = Singleton<ScoreObjectManager>.instance.RandomSpawnPoint();
        InitFlight(mFlightType_Category, mAllyNum - 1);
    }
}
