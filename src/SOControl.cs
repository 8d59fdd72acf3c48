using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A shape that moves on its own. It picks a new random heading every 5 s, stays within ±148.5 and
/// resets 2 s after being destroyed.
/// </summary>
public class SOControl : ObjectBase
{
    #region Object Status

    public int mObject_Type; // 종류
    public int mObject_MaxHP; // 최대 체력
    public int mObject_NowHP; // 현재 체력
    public int mObject_BodyDamage; // 바디 데미지
    public int mObject_EXP; // 경험치
    public int mObject_Score; // 점수

    public float mObject_Speed; // 이동 속도

    public Vector2 mObject_Dir; // 이동 방향
    public SpriteRenderer mSprite;

    public bool mIsDead // 사망상태 반환
    {
        // Derived from HP, so it becomes true the moment HP reaches 0 and stays true until the
        // reset restores HP.
        get { return mObject_NowHP <= 0; }
    }
    public bool mIsHitAni; // 피격 애니메이션 상태
    public bool mIsDestroy; // 파괴 상태

    #endregion

    #region Hp Gauge

    public GameObject mHPGaugeObject; // 체력바 오브젝트
    public Image mHPGauge; // 체력바

    #endregion

    public Animator mScoreObjectAnimator; // 애니메이터

    public Collider2D mCollider; // 콜라이더

    public string mObject_Name; // 오브젝트 닉네임

    private Coroutine mHitAniCoroutine;

    private WaitForSeconds mTimer = new WaitForSeconds(5.0f);
    private WaitForSeconds mHitEffectFrame = new WaitForSeconds(0.15f);

    private void Start()
    {
        // ChangeDirection starts a timer that calls it again, so this single call keeps the
        // heading changing every 5 s while the object stays active.
        ChangeDirection();
    }

    private void Update()
    {
        // 이동을 맵 경계까지 제한
        if (CachedTransform.position.x >= 148.5f)
        {
            // Clamps to the wall and zeroes only an outward x component, then renormalises so the
            // object slides along the wall at full speed. A heading that was purely outward
            // becomes zero, and the object stands still until the next heading change.
            CachedTransform.position = new Vector2(148.5f, CachedTransform.position.y); // 벽 바깥으로 나갈 경우 원래대로 돌아옴

            if (mObject_Dir.x >= 0)
            {
                mObject_Dir.x = 0;
                mObject_Dir = mObject_Dir.normalized;
            }
        }

        else if (CachedTransform.position.x <= -148.5f)
        {
            CachedTransform.position = new Vector2(-148.5f, CachedTransform.position.y);

            if (mObject_Dir.x <= 0)
            {
                mObject_Dir.x = 0;
                mObject_Dir = mObject_Dir.normalized;
            }
        }

        // This is not an else of the x checks, so at a corner both axes are clamped in the same
        // frame.
        if (CachedTransform.position.y >= 148.5f)
        {
            CachedTransform.position = new Vector2(CachedTransform.position.x, 148.5f);

            if (mObject_Dir.y >= 0)
            {
                mObject_Dir.y = 0;
                mObject_Dir = mObject_Dir.normalized;
            }
        }

        else if (CachedTransform.position.y <= -148.5f)
        {
            CachedTransform.position = new Vector2(CachedTransform.position.x, -148.5f);

            if (mObject_Dir.y <= 0)
            {
                mObject_Dir.y = 0;
                mObject_Dir = mObject_Dir.normalized;
            }
        }

        // Speed is scaled by 5 and by game delta time, so a speed of 2 moves 10 units per second
        // of game time.
        CachedTransform.Translate(mObject_Dir * mObject_Speed * 5.0f * GameManager.mGameDeltaTime);
    }

    public void InitScoreObject()
    {
        float tInitSize = 1.0f + (mObject_Type * 0.2f);

        mObject_NowHP = mObject_MaxHP;
        mHPGauge.fillAmount = mObject_NowHP / (float)mObject_MaxHP;
        CachedTransform.localScale = new Vector3(tInitSize, tInitSize, 1);

        mHPGaugeObject.SetActive(false); // 체력 비활성화
        mIsDestroy = false; // 파괴상태 초기화
    }

    // 스폰
    public void SpawnScoreObject(int tType)
    {
        mObject_Type = tType;
        InitScoreObject();
    }

    // 방향 전환 타이머
    private IEnumerator DirectionTimer()
    {
        yield return mTimer;
        ChangeDirection();
    }

    // 방향전환
    private void ChangeDirection()
    {
        // Each axis is drawn from -1 to 1 and then normalised, so every heading moves at the same
        // speed. Headings near the diagonals come up more often than headings along the axes.
        mObject_Dir.x = Random.Range(-1.0f, 1.0f);
        mObject_Dir.y = Random.Range(-1.0f, 1.0f);
        mObject_Dir = mObject_Dir.normalized;
        StartCoroutine(DirectionTimer());
    }

    public void CalDamage(int tDamage, ActorControl tUser = null)
    {
        // mIsDestroy stays true until the 2 s reset, so every hit in that window is ignored.
        if (mIsDestroy) // 점수 오브젝트가 이미 대상을 사망시켰을 경우
        {
            return; // 피격 계산을 하지 않음
        }

        // A lethal hit sets HP to 0 rather than below it, so the gauge shows exactly empty.
        if (mObject_NowHP <= tDamage) // 원형의 체력이 들어온 데미지보다 작거나 같을 경우
        {
            mObject_NowHP = 0; // 체력 0

            if (!mHPGaugeObject.activeSelf) // 게이지가 활성화 되어있지 않을 때
            {
                mHPGaugeObject.SetActive(true); // 체력 게이지를 활성화
            }

            // For example, 30 of 40 HP left gives a fill of 0.75.
            mHPGauge.fillAmount = (float)mObject_NowHP / mObject_MaxHP;
            mIsDestroy = true; // 원형 파괴 상태 true
            mScoreObjectAnimator.SetTrigger("DoDestroy"); // 원형 파괴 애니메이션 가동

            if (tUser != null) // 타겟이 존재 할 때
            {
                // Awards both score and experience, whereas ScoreObjectControl passes experience
                // only.
                tUser.GetScore(mObject_Score, mObject_EXP); // 타겟에게 원형의 점수와 경험치를 줌
            }

            // Started on this object, so deactivating it within the 2 s cancels the reset.
            StartCoroutine(RandomReset());
        }
        else // 원형의 체력이 들어온 데미지보다 클 경우
        {
            mObject_NowHP -= tDamage; // 체력 떨굼

            if (!mHPGaugeObject.activeSelf) // 게이지가 활성화 되어있지 않을 때
            {
                mHPGaugeObject.SetActive(true); // 체력 게이지를 활성화
            }

            mHPGauge.fillAmount = (float)mObject_NowHP / mObject_MaxHP;
            DoHitAni(); // 피격 애니메이션 가동
        }
    }

    /// <summary>
    /// Applies damage exactly as the two-argument overload does; tDamageCoolTime does not affect
    /// the result.
    /// </summary>
    public void CalDamage(int tDamage, float tDamageCoolTime, ActorControl tUser = null)
    {
        if (mIsDestroy) // 점수 오브젝트가 이미 대상을 사망시켰을 경우
        {
            return; // 피격 계산을 하지 않음
        }

        if (mObject_NowHP <= tDamage) // 원형의 체력이 들어온 데미지보다 작거나 같을 경우
        {
            mObject_NowHP = 0; // 체력 0

            if (!mHPGaugeObject.activeSelf) // 게이지가 활성화 되어있지 않을 때
            {
                mHPGaugeObject.SetActive(true); // 체력 게이지를 활성화
            }

            mHPGauge.fillAmount = (float)mObject_NowHP / mObject_MaxHP;
            mIsDestroy = true; // 원형 파괴 상태 true
            mScoreObjectAnimator.SetTrigger("DoDestroy"); // 원형 파괴 애니메이션 가동

            if (tUser != null) // 타겟이 존재 할 때
            {
                tUser.GetScore(mObject_Score, mObject_EXP); // 타겟에게 원형의 점수와 경험치를 줌
            }

            StartCoroutine(RandomReset());
        }
        else // 원형의 체력이 들어온 데미지보다 클 경우
        {
            mObject_NowHP -= tDamage; // 체력 떨굼

            if (!mHPGaugeObject.activeSelf) // 게이지가 활성화 되어있지 않을 때
            {
                mHPGaugeObject.SetActive(true); // 체력 게이지를 활성화
            }

            mHPGauge.fillAmount = (float)mObject_NowHP / mObject_MaxHP;
            DoHitAni(); // 피격 애니메이션 가동
        }
    }

    private IEnumerator RandomReset()
    {
        yield return new WaitForSeconds(2.0f);
        InitScoreObject(); // 재소환
        mScoreObjectAnimator.SetTrigger("ReStart");

        // Respawns keep 3 units inside each edge of the map size, so a 300 map gives -147 to 147.
        CachedTransform.position = new Vector2(Random.Range(-(Singleton<StatData>.instance.MapSize_X * 0.5f - 3.0f), Singleton<StatData>.instance.MapSize_X * 0.5f - 3.0f),
                                                Random.Range(-(Singleton<StatData>.instance.MapSize_Y * 0.5f - 3.0f), Singleton<StatData>.instance.MapSize_Y * 0.5f - 3.0f));
    }

    public void DoHitAni()
    {
        // The flag stays true until DoEndHitAni clears it.
        mScoreObjectAnimator.SetBool("DoHitAni", true);
        mIsHitAni = true;
    }

    public void DoEndHitAni()
    {
        mScoreObjectAnimator.SetBool("DoHitAni", false);
        mIsHitAni = false;
    }

    public void ColliderEnable()
    {
        mCollider.enabled = true;
    }

    public void ColliderDisable()
    {
        mCollider.enabled = false;
    }
}
