using System.Collections;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Drone group that orbits the parent craft for a timed skill; mSkillGrade 0 to 3 shows and fires
/// from 1 to 4 drones.
/// </summary>
public class SubFlightControl : ObjectBase
{
    /// <summary>
    /// 아군 넘버
    /// </summary>
    public int mAllyNum;

    /// <summary>
    /// 서브 비행체의 최대 HP 
    /// </summary>
    public int mMaxHP = 120;
    /// <summary>
    /// 서브 비행체의 현재 HP
    /// </summary>
    public int mCurrentHP;

    /// <summary>
    /// 서브 비행체가 발사하는 미사일 데미지
    /// </summary>
    public int mMissileDamage = 15;
    /// <summary>
    /// 서브 비행체가 충돌시 대상에게 주는 데미지
    /// </summary>
    public int mBodyDamage = 30;
    /// <summary>
    /// 서브 비행체의 기본 공격 쿨타임
    /// </summary>
    public float mAttackCoolTime = 1;
    /// <summary>
    /// 서브 비행체의 치명타 확률
    /// </summary>
    public int mCritical = 15;

    /// <summary>
    /// 서브 비행체 스킬 등급(서브 비행체 생성 개수)
    /// </summary>
    public int mSkillGrade = 0;

    /// <summary>
    /// 서브 비행체 발사 대상 참조용 오브젝트
    /// </summary>
    public Transform mSubFlight_FireDir;
    public Vector3 mSubFlight_FireDir_Vec;

    /// <summary>
    /// 생성되는 서브비행기들 위치참조
    /// </summary>
    public Transform[] mSubFlight_Trans = new Transform[4];

    /// <summary>
    /// 서브 비행체 자체 회전 속도
    /// </summary>
    public Vector3 mRotateSpeed = new Vector3(0, 0, 1);

    /// <summary>
    /// 서브 비행체 활성화 여부
    /// </summary>
    public bool mIsActive = false;

    /// <summary>
    /// 이 비행기 오브젝트의 부모 비행체(비행체)
    /// </summary>
    public FlightObjectControl mParentFlight;
    /// <summary>
    /// 이 비행기 오브젝트의 부모 비행체 트랜스폼 
    /// </summary>
    public Transform mParentFlight_Trans;
    /// <summary>
    /// 이 비행기 오브젝트의 부모 비행체 머리 트랜스폼
    /// </summary>
    public Transform mParentHeadTrans;

    protected bool mIsCanAttack
    {
        get { return mCurrentAttackSpeedTimer <= 0; }
    }
    protected float mCurrentAttackSpeedTimer = 0;
    protected Coroutine mAttackCooltimeCheckCoroutine = null;
    protected Coroutine mSkillDurationCoroutine = null;


    protected IEnumerator AttackCooltimeCheckUpdate()
    {
        while (true)
        {
            if (mIsActive && mCurrentAttackSpeedTimer > 0)
            {
                // Counts down only while active, clamped at 0 so mIsCanAttack sees exactly 0 when
                // ready.
                mCurrentAttackSpeedTimer = Mathf.Max(mCurrentAttackSpeedTimer - GameManager.mGameDeltaTime, 0);
            }

            yield return null;
        }
    }

    /// <summary>
    /// 서비스체 스킬 초기화
    /// </summary>
    public void InitSubFlight()
    {
        mSkillGrade = mParentFlight.mFlight_Grade;
        mAllyNum = mParentFlight.mAllyNum;
        CachedTransform.localRotation = Quaternion.identity;
        for (int i = 0; i < 4; i++)
        {
            mSubFlight_Trans[i].localRotation = Quaternion.identity;
            mSubFlight_Trans[i].CachedGameObject().SetActive(false);
        }
    }
    /// <summary>
    /// 서브 비행기 스킬 활성화
    /// </summary>
    /// <param name="tTime"></param>
    public void ActiveSkill_SubFlight(float tTime)
    {
        // Must run first. It copies the grade from the parent and hides all four drones, so
        // SetFlightTrans only enables the ones the new grade needs.
        InitSubFlight();
        SetFlightTrans();

        // Only one countdown may run; a second would tick the timer twice per frame and halve the
        // cooldown.
        if (mAttackCooltimeCheckCoroutine == null)
        {
            mAttackCooltimeCheckCoroutine = StartCoroutine(AttackCooltimeCheckUpdate());
        }

        // A new activation restarts the duration, so an earlier one can't end it early.
        if (mSkillDurationCoroutine != null)
        {
            StopCoroutine(mSkillDurationCoroutine);
        }
        mSkillDurationCoroutine = StartCoroutine(Skill_Duration(tTime));
    }
    /// <summary>
    /// 서브 비행기 스킬 비활성화
    /// </summary>
    public void DeActiveSkill_SubFlight()
    {
        InitSubFlight();

        if (mAttackCooltimeCheckCoroutine != null)
        {
            StopCoroutine(mAttackCooltimeCheckCoroutine);
        }

        mAttackCooltimeCheckCoroutine = null;
    }
    /// <summary>
    /// 서브 비행기 스킬 지속 시간
    /// </summary>
    /// <param name="tTime">캐쉬된 지속시간</param>
    /// <returns></returns>
    private IEnumerator Skill_Duration(float tTime)
    {
        mIsActive = true;
        yield return new WaitForSeconds(tTime);

        mIsActive = false;
        // The cooldown timer is not reset here, so leftover cooldown carries into the next
        // activation.
        DeActiveSkill_SubFlight();
    }
    /// <summary>
    /// 비행체 활성화 스킬 등급에 따른 서브 비행체 생성
    /// </summary>
    private void SetFlightTrans()
    {
        // Offsets are local to this rotating object, so the drones orbit at radius 1. The two rear
        // drones of grade 2 orbit at about 1.06, since √(0.75²+0.75²) ≈ 1.06. Grades outside 0 to
        // 3 enable none.
        switch (mSkillGrade)
        {
            case 0:
                mSubFlight_Trans[0].CachedGameObject().SetActive(true);
                mSubFlight_Trans[0].localPosition = new Vector2(0, 1);
                break;
            case 1:
                mSubFlight_Trans[0].CachedGameObject().SetActive(true);
                mSubFlight_Trans[1].CachedGameObject().SetActive(true);
                mSubFlight_Trans[0].localPosition = new Vector2(0, 1);
                mSubFlight_Trans[1].localPosition = new Vector2(0, -1);
                break;
            case 2:
                mSubFlight_Trans[0].CachedGameObject().SetActive(true);
                mSubFlight_Trans[1].CachedGameObject().SetActive(true);
                mSubFlight_Trans[2].CachedGameObject().SetActive(true);
                mSubFlight_Trans[0].localPosition = new Vector2(0, 1);
                mSubFlight_Trans[1].localPosition = new Vector2(0.75f, -0.75f);
                mSubFlight_Trans[2].localPosition = new Vector2(-0.75f, -0.75f);
                break;
            case 3:
                mSubFlight_Trans[0].CachedGameObject().SetActive(true);
                mSubFlight_Trans[1].CachedGameObject().SetActive(true);
                mSubFlight_Trans[2].CachedGameObject().SetActive(true);
                mSubFlight_Trans[3].CachedGameObject().SetActive(true);
                mSubFlight_Trans[0].localPosition = new Vector2(0, 1);
                mSubFlight_Trans[1].localPosition = new Vector2(1, 0);
                mSubFlight_Trans[2].localPosition = new Vector2(0, -1);
                mSubFlight_Trans[3].localPosition = new Vector2(-1, 0);
                break;
        }
    }

    void Update()
    {
        if (mIsActive == true)
        {
            if (mIsCanAttack == true)
            {
                DoFireAttack();
            }


            // Rotate takes degrees per call, so the default (0,0,1) turns the orbit 1 degree per
            // frame, or 60 degrees per second at 60 fps. Orbit speed therefore depends on frame
            // rate.
            CachedTransform.Rotate(mRotateSpeed);

            // Index runs up to mSkillGrade, so the grade must stay within 0 to 3 to fit the four
            // drones. Each drone's world rotation is reset every frame so its up axis follows the
            // parent's heading instead of spinning with the orbit.
            for (int i = 0; i < mSkillGrade + 1; i++)
            {
                //비행체에 묶이기
                mSubFlight_Trans[i].rotation = Quaternion.LookRotation(Vector3.forward, mParentHeadTrans.position - mParentFlight_Trans.position);
            }
        }
    }

    /// <summary>
    /// 서브비행체 미사일 발사방향 설정
    /// </summary>
    public void SetFireDirection()
    {
        // Measured from drone 0 only, so every drone fires parallel along this vector.
        mSubFlight_FireDir_Vec = mSubFlight_FireDir.position - mSubFlight_Trans[0].position;
    }

    /// <summary>
    /// 발사 (등급에 따라 서브 비행체 공격 횟수 변경)
    /// </summary>
    public void DoFireAttack()
    {
        SetFireDirection();
        // The timer is 0 whenever firing is allowed, so adding here sets the next shot exactly
        // mAttackCoolTime later.
        mCurrentAttackSpeedTimer += mAttackCoolTime;

        switch (mSkillGrade)
        {
            case 0:
                BulletManager.SpawnBullet((int)Bullet.BULLET_TYPE.NORMAL, mAllyNum, mMissileDamage,
                  (int)Bullet.BULLET_MOVE_TYPE.NOMAL,18, mSubFlight_FireDir_Vec, mSubFlight_Trans[0].position, mParentFlight);
                break;
            case 1:
                BulletManager.SpawnBullet((int)Bullet.BULLET_TYPE.NORMAL, mAllyNum, mMissileDamage,
                 (int)Bullet.BULLET_MOVE_TYPE.NOMAL, 18, mSubFlight_FireDir_Vec, mSubFlight_Trans[0].position, mParentFlight);
                BulletManager.SpawnBullet((int)Bullet.BULLET_TYPE.NORMAL, mAllyNum, mMissileDamage,
                 (int)Bullet.BULLET_MOVE_TYPE.NOMAL, 18, mSubFlight_FireDir_Vec, mSubFlight_Trans[1].position, mParentFlight);
                break;
            case 2:
                BulletManager.SpawnBullet((int)Bullet.BULLET_TYPE.NORMAL, mAllyNum, mMissileDamage,
                 (int)Bullet.BULLET_MOVE_TYPE.NOMAL, 18, mSubFlight_FireDir_Vec, mSubFlight_Trans[0].position, mParentFlight);
                BulletManager.SpawnBullet((int)Bullet.BULLET_TYPE.NORMAL, mAllyNum, mMissileDamage,
                 (int)Bullet.BULLET_MOVE_TYPE.NOMAL, 18, mSubFlight_FireDir_Vec, mSubFlight_Trans[1].position, mParentFlight);
                BulletManager.SpawnBullet((int)Bullet.BULLET_TYPE.NORMAL, mAllyNum, mMissileDamage,
                 (int)Bullet.BULLET_MOVE_TYPE.NOMAL, 18, mSubFlight_FireDir_Vec, mSubFlight_Trans[2].position, mParentFlight);
                break;
            case 3:
                BulletManager.SpawnBullet((int)Bullet.BULLET_TYPE.NORMAL, mAllyNum, mMissileDamage,
                 (int)Bullet.BULLET_MOVE_TYPE.NOMAL, 18, mSubFlight_FireDir_Vec, mSubFlight_Trans[0].position, mParentFlight);
                BulletManager.SpawnBullet((int)Bullet.BULLET_TYPE.NORMAL, mAllyNum, mMissileDamage,
                 (int)Bullet.BULLET_MOVE_TYPE.NOMAL, 18, mSubFlight_FireDir_Vec, mSubFlight_Trans[1].position, mParentFlight);
                BulletManager.SpawnBullet((int)Bullet.BULLET_TYPE.NORMAL, mAllyNum, mMissileDamage,
                 (int)Bullet.BULLET_MOVE_TYPE.NOMAL, 18, mSubFlight_FireDir_Vec, mSubFlight_Trans[2].position, mParentFlight);
                BulletManager.SpawnBullet((int)Bullet.BULLET_TYPE.NORMAL, mAllyNum, mMissileDamage,
                 (int)Bullet.BULLET_MOVE_TYPE.NOMAL, 18, mSubFlight_FireDir_Vec, mSubFlight_Trans[3].position, mParentFlight);
                break;
        }
    }
}
