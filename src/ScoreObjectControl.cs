using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A shape on the map. It takes damage, awards experience to whoever destroys it, then resets with
/// full stats at a random point 2 s later.
/// </summary>
public class ScoreObjectControl : BaseGameObject
{
    #region ScoreObject Stat

    public int mObject_Type; // 종류
    public int mObject_EXP; // 경험치
    public int mObject_Score; // 점수

    #endregion

    public Vector2 mObject_Dir; // 이동방향

    public SpriteRenderer mSprite;
    public Transform mSpriteTrans;

    /// <summary>
    /// Spins 0.6 degrees per frame, so the spin speed follows the frame rate.
    /// </summary>
    private void Update()
    {
        // 돌아감
        mSpriteTrans.Rotate(Vector3.forward * 0.6f);
    }

    public void InitScoreObject()
    {
        // Stats are looked up by mObject_Type, so the type must already be set. SpawnScoreObject
        // sets it.
        Singleton<ScoreObjectManager>.instance.GetStatData(this);

        // Scale grows 0.2 per type, from 1.0 for type 0 to 1.8 for type 4.
        float tInitSize = 1.0f + (mObject_Type * 0.2f);

        mCurrentHP = mMaxHP;
        mHPGauge.fillAmount = 1.0f;
        mHPLerpGauge.fillAmount = 1.0f;


        // Fetched on every spawn and respawn; the hit and destroy paths below rely on it.
        mObjectAnimator = GetComponent<Animator>();
        CachedTransform.localScale = new Vector3(tInitSize, tInitSize, 1);

        // The gauge stays hidden until the first hit shows it.
        mHPGaugeObject.SetActive(false); // 체력 비활성화

        ColliderEnable(); // 콜라이더 활성화

        mIsDestroy = false; // 파괴상태 초기화
    }

    // 스폰
    public void SpawnScoreObject(int tType)
    {
        mObject_Type = tType;
        InitScoreObject();
    }

    // 피격 데미지
    public override void HitDamage(int tDamage, int tAllyNum, BaseGameObject tObject = null, System.Action tAction = null)
    {
        if (mIsDead) // 점수 오브젝트가 이미 대상을 사망시켰을 경우
        {
            return; // 피격 계산을 하지 않음
        }

        // 캐릭터 종류에 상관없이 크리티컬 확률을 계산함
        mCriticalNum = Random.Range(0, 100);

        // The roll is 0 to 99 and passes when it is below mCritical, so mCritical 10 passes on 10
        // rolls in 100. A critical counts double damage, so 15 damage destroys a shape with 30
        // HP. Critical hits need an attacker.
        if (tObject != null && mCriticalNum < tObject.mCritical) // 타겟에게 유리한 확률일 경우
        {
            if (mCurrentHP <= tDamage * 2) // 원형의 체력이 들어온 데미지보다 작거나 같을 경우
            {
                mCurrentHP = 0; // 체력 0
                
                mHPControl.RefreshGauge(); // 체력 게이지 갱신

                if (!mHPGaugeObject.activeSelf) // 게이지가 활성화 되어있지 않을 때
                {
                    mHPGaugeObject.SetActive(true); // 체력 게이지를 활성화
                }

                mIsDestroy = true; // 원형 파괴 상태 true
                mObjectAnimator.SetTrigger("DoDestroy"); // 원형 파괴 애니메이션 가동

                // The collider is turned off so nothing else hits or collides with it during the 2
                // s before the reset.
                ColliderDisable();

                if (tObject != null) // 타겟이 존재 할 때
                {
                    // Only experience is passed to the attacker; mObject_Score is not.
                    tObject.GetScore(mObject_EXP, false); // 타겟에게 원형의 점수와 경험치를 줌
                }

                // Runs on this object; after 2 s it restores HP, collider, animator state and a
                // new position.
                DoRandomReset();
            }
            else // 원형의 체력이 들어온 데미지보다 클 경우
            {
                mCurrentHP -= tDamage * 2; // 체력 떨굼

                mHPControl.RefreshGauge(); // 체력 게이지 갱신

                if (!mHPGaugeObject.activeSelf) // 게이지가 활성화 되어있지 않을 때
                {
                    mHPGaugeObject.SetActive(true); // 체력 게이지를 활성화
                }

                DoHitAni(); // 피격 애니메이션 가동
            }
        }
        else // 타겟에게 불리한 확률일 경우
        {
            if (mCurrentHP <= tDamage) // 원형의 체력이 들어온 데미지보다 작거나 같을 경우
            {
                mCurrentHP = 0; // 체력 0

                mHPControl.RefreshGauge(); // 체력 게이지 갱신

                if (!mHPGaugeObject.activeSelf) // 게이지가 활성화 되어있지 않을 때
                {
                    mHPGaugeObject.SetActive(true); // 체력 게이지를 활성화
                }

                mIsDestroy = true; // 원형 파괴 상태 true
                mObjectAnimator.SetTrigger("DoDestroy"); // 원형 파괴 애니메이션 가동
                ColliderDisable();

                if (tObject != null) // 타겟이 존재 할 때
                {
                    tObject.GetScore(mObject_EXP, false); // 타겟에게 원형의 점수와 경험치를 줌
                }
                DoRandomReset();
            }
            else // 원형의 체력이 들어온 데미지보다 클 경우
            {
                mCurrentHP -= tDamage; // 체력 떨굼

                mHPControl.RefreshGauge(); // 체력 게이지 갱신

                if (!mHPGaugeObject.activeSelf) // 게이지가 활성화 되어있지 않을 때
                {
                    mHPGaugeObject.SetActive(true); // 체력 게이지를 활성화
                }

                DoHitAni(); // 피격 애니메이션 가동
            }
        }
    }

    // 충돌 피격 데미지
    public override void HitCrashDamage(int tDamage, BaseGameObject tObject = null, System.Action tAction = null)
    {
        // Collision damage has no critical roll and always applies at face value.
        if (mIsDead) // 점수 오브젝트가 이미 대상을 사망시켰을 경우
        {
            return; // 피격 계산을 하지 않음
        }

        if (mCurrentHP <= tDamage) // 원형의 체력이 들어온 데미지보다 작거나 같을 경우
        {
            mCurrentHP = 0; // 체력 0

            mHPControl.RefreshGauge(); // 체력 게이지 갱신

            if (!mHPGaugeObject.activeSelf) // 게이지가 활성화 되어있지 않을 때
            {
                mHPGaugeObject.SetActive(true); // 체력 게이지를 활성화
            }

            mIsDestroy = true; // 원형 파괴 상태 true
            mObjectAnimator.SetTrigger("DoDestroy"); // 원형 파괴 애니메이션 가동
            ColliderDisable();

            if (tObject != null) // 타겟이 존재 할 때
            {
                tObject.GetScore(mObject_EXP, false); // 타겟에게 원형의 점수와 경험치를 줌
            }
            DoRandomReset();
        }
        else // 원형의 체력이 들어온 데미지보다 클 경우
        {
            mCurrentHP -= tDamage; // 체력 떨굼

            mHPControl.RefreshGauge(); // 체력 게이지 갱신

            if (!mHPGaugeObject.activeSelf) // 게이지가 활성화 되어있지 않을 때
            {
                mHPGaugeObject.SetActive(true); // 체력 게이지를 활성화
            }

            DoHitAni(); // 피격 애니메이션 가동
        }
    }

    // 피격 애니메이션 시작
    public override void DoHitAni()
    {
        // The flag stays true until DoEndHitAni clears it.
        mObjectAnimator.SetBool("DoHitAni", true);
        mIsHitAni = true;
    }

    // 피격 애니메이션 종료
    public override void DoEndHitAni()
    {
        mObjectAnimator.SetBool("DoHitAni", false);
        mIsHitAni = false;
    }

    // 랜덤 스폰 재배치
    public override void DoRandomReset()
    {
        StartCoroutine(RandomReset());
    }

    private IEnumerator RandomReset()
    {
        // The destroyed shape stays where it is, with its collider off, for these 2 s.
        yield return new WaitForSeconds(2.0f);
        InitScoreObject(); // 재소환
        // The trigger is set after the reset, so the animator leaves the destroyed state with HP
        // already full.
        mObjectAnimator.SetTrigger("ReStart");

        // Respawns keep 3 units from each edge. A 300 map gives -147 to 147, a tighter range than
        // first spawns use.
        CachedTransform.position = new Vector2(Random.Range(-(Singleton<StatData>.instance.MapSize_X * 0.5f - 3.0f), Singleton<StatData>.instance.MapSize_X * 0.5f - 3.0f),
                                                Random.Range(-(Singleton<StatData>.instance.MapSize_Y * 0.5f - 3.0f), Singleton<StatData>.instance.MapSize_Y * 0.5f - 3.0f));
    }
}
