/*
 * Drives the player's flight. It extends FlightObjectControl with joystick steering, HUD updates,
 * leveling and the skill button. InitFlight resets level, skills and experience, places the flight
 * at a random point, binds the joystick and camera, and starts the cooldown and regen coroutines
 * once. Continue_InitFlight respawns it, keeping part of its experience and rebuilding the level
 * from it. Each frame, Update fires when allowed, refreshes the skill cooldown overlay and moves
 * the flight. GetScore adds experience and raises the level. Death opens either the result window
 * or the continue prompt, based on the stored player level.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;

public class Flight_User : FlightObjectControl
{
    #region 캐시

    /// <summary>
    /// Update moves the flight only when this is not null; InitFlight takes it from CachedManager.
    /// </summary>
    public JoystickController mMoveJoystick;

    /// <summary>
    /// InitFlight hands this transform to the CameraFollowObject singleton as the target it
    /// follows.
    /// </summary>
    public Transform mCameraFollowObject;


    #endregion


    /// <summary>
    /// Raw joystick direction for this frame; it is zero while the stick is released.
    /// </summary>
    protected Vector3 mDirectionVector = Vector3.zero;
    /// <summary>
    /// Last nonzero joystick direction, normalized, so the flight keeps turning toward it after the
    /// stick is released; during a dash it holds the current heading instead.
    /// </summary>
    protected Vector3 mLastDirectionVector;
    /// <summary>
    /// Heading from the flight body to its head transform; the flight moves along this, not along
    /// the joystick.
    /// </summary>
    protected Vector3 mInputMoveVector = Vector3.zero;
    /// <summary>
    /// Normalized heading, with any axis pushing past the map edge set to zero before the move.
    /// </summary>
    protected Vector3 mLastMoveVector;

    /// <summary>
    /// Cooldown overlay image shared through CachedManager; Update fills it as the skill recharges.
    /// </summary>
    protected Image mSkill_CoolTime_Img;
    /// <summary>
    /// Set once the cooldown reaches zero and the button is shown; while it is set, Update stops
    /// touching the overlay, and Btn_UseSkill clears it.
    /// </summary>
    protected bool mIsActiveSkillBtn;

    /// <summary>
    /// Enabled on each spawn and disabled on death.
    /// </summary>
    public GameObject mAI_ContactArea;

    public override void InitFlight(int tFlightType_Num, int tAllyNum)
    {
        GameManager.mUse_Joystick = true;

        mFlightType_Category = tFlightType_Num;
        // Each category owns four sprite slots, so category 2 uses sprite index 8; the skill
        // sprites are indexed by the category itself.
        mFlightType_Num = tFlightType_Num * 4;

        mFlight_Level = 1;

        mFlight_Image.sprite = Singleton<CachedManager>.instance.mUserFlight_Sprite[mFlightType_Num];
        Singleton<CachedManager>.instance.mSkillBtn_Img.sprite = Singleton<CachedManager>.instance.mUserSkill_Sprite[mFlightType_Category];
        Singleton<CachedManager>.instance.mSkillBtn_Img_UnActive.sprite = Singleton<CachedManager>.instance.mUserSkill_UnActive_Sprite[mFlightType_Category];

        mSkill_CoolTime_Img = Singleton<CachedManager>.instance.mSkillBtn_CoolImg;
        // The skill button stays hidden until Update sees the cooldown at zero.
        Singleton<CachedManager>.instance.mSkillBtn_Img.enabled = false;
        mIsActiveSkillBtn = false;

        mFlight_Profile_NickName.SetText(mObject_NickName);

        mAI_ContactArea.SetActive(true);

        mAllyNum = 0;

        mSkill_Point = 0;

        mKillCount = 0;
        mGetTotalCoin = 0;

        // All eight skill levels start at zero, which SetStat shows as nearly empty gauges.
        for (int i = 0; i < 8; i++)
        {
            mSkillLevel[i] = 0;
        }

        mIsExtra_Point = false;

        Singleton<CachedManager>.instance.mUserLevel_Text.SetText("Lv. " + mFlight_Level);
        Singleton<CachedManager>.instance.mUserLevel_ShadowText.SetText("Lv. " + mFlight_Level);
        Singleton<CachedManager>.instance.mUserSkillPoint_Text.SetText("SKILL POINT : " + mSkill_Point);

        Singleton<CachedManager>.instance.mSkillUP_Menu.SetActive(false);
        Singleton<CachedManager>.instance.mRankingBtn.SetActive(true);
        Singleton<CachedManager>.instance.mExpFrame.SetActive(true);

        // Picks a random point with a 2-unit margin inside the map; for MapSize_X 300, x falls in
        // -148 to 148. The camera rig jumps to the same point, so there is no pan from its old
        // place.
        Vector2 tPosition = new Vector2(Random.Range(-(Singleton<StatData>.instance.MapSize_X / 2f - 2f), (Singleton<StatData>.instance.MapSize_X / 2f - 2f)), Random.Range(-(Singleton<StatData>.instance.MapSize_Y / 2f - 2f), (Singleton<StatData>.instance.MapSize_Y / 2f - 2f)));

        transform.localPosition = tPosition;
        Singleton<CachedManager>.instance.IngameCamera.GetComponentInParent<CameraFollowObject>().transform.localPosition = tPosition;

        mGetTotalExp = 0;
        mFlight_Profile_Exp.SetText(Singleton<GameManager>.instance.ScoreToString(mGetTotalExp));

        // HP is filled after SetStat, so the full value is the max HP in effect once stats are
        // applied.
        SetStat();
        mCurrentHP = mMaxHP;
        mHPGauge.fillAmount = (float)(mCurrentHP / mMaxHP);

        mMoveJoystick = Singleton<CachedManager>.instance.mJoystickController;


        Singleton<CameraFollowObject>.instance.mTargetTransform = mCameraFollowObject;

        // Each coroutine starts only when its handle is null, so calling InitFlight again does not
        // run a second copy.
        if (mAttackCooltimeCheckCoroutine == null)
        {
            mAttackCooltimeCheckCoroutine = StartCoroutine(AttackCooltimeCheckUpdate());
        }
        if (mSkillCoolTimeCheckCoroutine == null)
        {
            mSkillCoolTimeCheckCoroutine = StartCoroutine(SkillCoolTimeCheckUpdate());
        }

        // Unlike the guarded coroutines above, this one is started on every call.
        StartCoroutine(SpawnAntiDamage());

        if (mHP_RecoverCoroutine == null)
        {
            DoHP_Recover();
        }
        // The base setup runs last, after the user-specific state is in place.
        base.InitFlight(tFlightType_Num, tAllyNum);
    }

    public override void SetStat()
    {
        // The base stats are applied first; then this method updates the image and the skill
        // gauges.
        base.SetStat();

        // 이미지 변경
        switch (mFlight_Grade)
        {
            // Every grade from 0 to 3 sets the same sprite index; any other grade leaves the
            // sprite as it was.
            case 0:
                {
                    mFlight_Image.sprite = Singleton<CachedManager>.instance.mUserFlight_Sprite[mFlightType_Num];
                }
                break;
            case 1:
                {
                    mFlight_Image.sprite = Singleton<CachedManager>.instance.mUserFlight_Sprite[mFlightType_Num];
                }
                break;
            case 2:
                {
                    mFlight_Image.sprite = Singleton<CachedManager>.instance.mUserFlight_Sprite[mFlightType_Num];
                }
                break;
            case 3:
                {
                    mFlight_Image.sprite = Singleton<CachedManager>.instance.mUserFlight_Sprite[mFlightType_Num];
                }
                break;
        }

        // 스킬 스탯
        for (int i = 0; i < 8; i++)
        {
            // Fill is 0.015 plus 0.14 per level; level 0 shows 0.015 and level 7 shows 0.995.
            Singleton<CachedManager>.instance.mUserSkill_Gauge[i].fillAmount = 0.015f + mSkillLevel[i] * 0.14f;
        }
    }

    public override void Continue_InitFlight()
    {
        // The base respawn runs first; the user-specific state below builds on it.
        base.Continue_InitFlight();

        GameManager.mUse_Joystick = true;

        mFlight_Profile_NickName.SetText(mObject_NickName);

        // Keeps an integer percentage of experience: 1000 exp at a rate of 50 becomes 500. The
        // multiply runs before the divide, so only the final result is truncated.
        mGetTotalExp = mGetTotalExp * Singleton<StatData>.instance.Continue_Contain_EXPRate / 100;
        mFlight_Profile_Exp.SetText(Singleton<GameManager>.instance.ScoreToString(mGetTotalExp));

        // Walks the first 45 thresholds in order and stops at the first one not reached. Reaching
        // index i gives level i+1 and i skill points; thresholds 0 to 9 met gives level 10 with 9
        // points. Grade is 0 below level 15, 1 for 15 to 29, 2 for 30 to 44, and 3 at 45. If
        // threshold 0 is not met, the level, points and grade keep their earlier values.
        for (int i = 0; i < 45; i++)
        {
            if (mGetTotalExp >= Singleton<StatData>.instance.LevelUp_EXP[i])
            {
                mFlight_Level = i + 1;
                mSkill_Point = i;

                if (mSkill_Point > 0)
                {
                    mIsExtra_Point = true;
                }
                else
                {
                    mIsExtra_Point = false;
                }

                if (mFlight_Level < 15)
                {
                    mFlight_Grade = 0;
                }
                else if (mFlight_Level >= 15 && mFlight_Level < 30)
                {
                    mFlight_Grade = 1;
                }
                else if (mFlight_Level >= 30 && mFlight_Level < 45)
                {
                    mFlight_Grade = 2;
                }
                else
                {
                    mFlight_Grade = 3;
                }
            }
            else break;
        }

        // These flags are cleared so Update, damage and crash checks act on the flight again.
        mIsDestroy = false;
        mIsAntiDamage = false;
        mIsAntiCrashDamage = false;

        mAllyNum = 0;

        SetStat();

        Vector2 tPosition = new Vector2(Random.Range(-(Singleton<StatData>.instance.MapSize_X / 2f - 2f), (Singleton<StatData>.instance.MapSize_X / 2f - 2f)), Random.Range(-(Singleton<StatData>.instance.MapSize_Y / 2f - 2f), (Singleton<StatData>.instance.MapSize_Y / 2f - 2f)));

        transform.localPosition = tPosition;
        Singleton<CachedManager>.instance.IngameCamera.GetComponentInParent<CameraFollowObject>().transform.localPosition = tPosition;

        mAI_ContactArea.SetActive(true);

        Singleton<CachedManager>.instance.mUserLevel_Text.SetText("Lv. " + mFlight_Level);
        Singleton<CachedManager>.instance.mUserLevel_ShadowText.SetText("Lv. " + mFlight_Level);
        Singleton<CachedManager>.instance.mUserSkillPoint_Text.SetText("SKILL POINT : " + mSkill_Point);

        // Unspent points show the skill-up menu in place of the ranking button and experience
        // frame.
        if (mIsExtra_Point)
        {
            Singleton<CachedManager>.instance.mSkillUP_Menu.SetActive(true);

            Singleton<CachedManager>.instance.mRankingBtn.SetActive(false);
            Singleton<CachedManager>.instance.mExpFrame.SetActive(false);
        }
        else
        {
            Singleton<CachedManager>.instance.mSkillUP_Menu.SetActive(false);

            Singleton<CachedManager>.instance.mRankingBtn.SetActive(true);
            Singleton<CachedManager>.instance.mExpFrame.SetActive(true);
        }

        // HP is refilled after SetStat, so it matches the max HP for the rebuilt level.
        mCurrentHP = mMaxHP;

        mObjectAnimator.SetTrigger("ReStart");

        StartCoroutine(SpawnAntiDamage());
    }
    #region Move

    public void ActorMoveUpdate()
    {
        // Maps the joystick's x and y onto world right and up.
        mDirectionVector = (Vector3.right * mMoveJoystick.currentDirection.x + Vector3.up * mMoveJoystick.currentDirection.y);
        if (mDirectionVector != Vector3.zero)
        {
            mLastDirectionVector = mDirectionVector.normalized;
        }

        // Movement always follows the body-to-head heading, so the flight keeps flying forward
        // while the stick is released; the joystick only steers the rotation.
        mInputMoveVector = mpFlightHeadTrans.position - mpFlightTrans.position;
        mLastMoveVector = mInputMoveVector.normalized;

        if (mInputMoveVector != Vector3.zero)
        {
            if (!mIsDash)
            {
                // Eases the rotation toward the last stick direction, with Z as forward; t is
                // mTurnSpeed times the game delta time, so the turn is spread over frames.
                mpFlightTrans.rotation =
                    Quaternion.Slerp(mpFlightTrans.rotation, Quaternion.LookRotation(Vector3.forward, mLastDirectionVector), mTurnSpeed * GameManager.mGameDeltaTime);
            }
            else
            {
                // While dashing, the rotation is frozen and the stored direction follows the
                // heading.
                mLastDirectionVector = mInputMoveVector;
                
            }

            // Each axis is clamped to ±148.5. An overshoot is snapped back, and an outward move on
            // that axis is zeroed, so the flight slides along the edge instead of leaving it.
            if (CachedTransform.position.x >= 148.5f)
            {
                CachedTransform.position = new Vector2(148.5f, CachedTransform.position.y);
                if (mLastMoveVector.x >= 0)
                {
                    mLastMoveVector.x = 0f;
                }
            }
            else if (CachedTransform.position.x <= -148.5f)
            {
                CachedTransform.position = new Vector2(-148.5f, CachedTransform.position.y);
                if (mLastMoveVector.x <= 0)
                {
                    mLastMoveVector.x = 0f;
                }
            }

            if (CachedTransform.position.y >= 148.5f)
            {
                CachedTransform.position = new Vector2(CachedTransform.position.x, 148.5f);
                if (mLastMoveVector.y >= 0)
                {
                    mLastMoveVector.y = 0;
                }
            }
            else if (CachedTransform.position.y <= -148.5f)
            {
                CachedTransform.position = new Vector2(CachedTransform.position.x, -148.5f);
                if (mLastMoveVector.y <= 0)
                {
                    mLastMoveVector.y = 0f;
                }
            }

            // Moves mMaxMoveSpeed units per second along the heading, in world space.
            CachedTransform.Translate(mLastMoveVector * mMaxMoveSpeed * GameManager.mGameDeltaTime, Space.World);
        }

    }

    #endregion

    private void Update()
    {
        // A destroyed flight neither attacks, recharges its button nor moves.
        if (mIsDestroy)
        {
            return;
        }

        // Attack
        if(mIsCanAttack)
        {
            DoFireAttack();
        }

        #region 스킬 관련

        if (!mIsActiveSkillBtn)
        {
            // Overlay fill is 1 minus remaining over total cooldown; 4 s left of a 10 s cooldown
            // fills 0.6. This method only reads the timer.
            mSkill_CoolTime_Img.fillAmount = 1 - mCurrentSkillCoolTimer / mSpecialCoolTime;

            if (mCurrentSkillCoolTimer <= 0)
            {
                mSkill_CoolTime_Img.fillAmount = 1;
                mIsActiveSkillBtn = true;
                Singleton<CachedManager>.instance.mSkillBtn_Img.enabled = true;
            }
        }

        #endregion

        // Movement waits until InitFlight has bound the joystick.
        if(mMoveJoystick != null)
        {
            ActorMoveUpdate();
        }
    }

    public override void GetScore(int tExp, bool tIsFlight, string tName = null)
    {
        // Score arriving after death is dropped.
        if(mIsDestroy)
        {
            return;
        }

        // A kill shows the kill banner, counts the kill for this run and in total, and saves the
        // total. Achievements fire only when the total equals a milestone between 1 and 3000. The
        // flight gains half of tExp as experience, truncated, but the total score gets all of it;
        // tExp 31 gives 15 exp and 31 score.
        if(tIsFlight)
        {
            KilledAnimation(tName);

            Singleton<SoundManager>.instance.Effect_Destroy_EnemyFlight();
            mKillCount++;

            GameManager.mUser_TotalKill++;

            if (GameManager.mIsGoogleLogin)
            {
                if (GameManager.mUser_TotalKill == 1)
                {
                    Singleton<GoogleManager>.instance.Active_Achievements("ACHIEVEMENT_ID_KILL_1");
                }
                else if (GameManager.mUser_TotalKill == 25)
                {
                    Singleton<GoogleManager>.instance.Active_Achievements("ACHIEVEMENT_ID_KILL_25");
                }
                else if (GameManager.mUser_TotalKill == 50)
                {
                    Singleton<GoogleManager>.instance.Active_Achievements("ACHIEVEMENT_ID_KILL_50");
                }
                else if (GameManager.mUser_TotalKill == 100)
                {
                    Singleton<GoogleManager>.instance.Active_Achievements("ACHIEVEMENT_ID_KILL_100");
                }
                else if (GameManager.mUser_TotalKill == 250)
                {
                    Singleton<GoogleManager>.instance.Active_Achievements("ACHIEVEMENT_ID_KILL_250");
                }
                else if (GameManager.mUser_TotalKill == 500)
                {
                    Singleton<GoogleManager>.instance.Active_Achievements("ACHIEVEMENT_ID_KILL_500");

                }
                else if (GameManager.mUser_TotalKill == 1000)
                {
                    Singleton<GoogleManager>.instance.Active_Achievements("ACHIEVEMENT_ID_KILL_1000");
                }
                else if (GameManager.mUser_TotalKill == 1500)
                {
                    Singleton<GoogleManager>.instance.Active_Achievements("ACHIEVEMENT_ID_KILL_1500");
                }
                else if (GameManager.mUser_TotalKill == 3000)
                {
                    Singleton<GoogleManager>.instance.Active_Achievements("ACHIEVEMENT_ID_KILL_3000");
                }
            }
            GameManager.SaveData_TotalKill();

            mGetTotalExp += (int)(tExp * 0.5f);

            GameManager.mUser_TotalScore += tExp;
        }
        else
        {
            // Score that is not a kill gives full experience.
            mGetTotalExp += tExp;

            GameManager.mUser_TotalScore += tExp;
        }

        GameManager.SaveData_TotalScore();

        mFlight_Profile_Exp.SetText(Singleton<GameManager>.instance.ScoreToString(mGetTotalExp));

        // Index mFlight_Level holds the threshold for the next level. Each call raises at most one
        // level; later levels come from the recursion below.
        if (!mIsMaxLevel)
        {
            if (mGetTotalExp >= Singleton<StatData>.instance.LevelUp_EXP[mFlight_Level])
            {
                mFlight_Level++;
                mSkill_Point++;

                // Once level 45 is reached, this flag stops further level checks and gauge updates
                // in later calls.
                if (mFlight_Level == 45)
                {
                    mIsMaxLevel = true;
                }

                SetStat();

                // The achievement is picked by the new level's band and the flight category, and
                // fires on every level-up inside the band, not only when the band is entered.
                if (GameManager.mIsGoogleLogin)
                {
                    if (mFlight_Level >= 15 && mFlight_Level < 30)
                    {
                        switch (mFlightType_Category)
                        {
                            case 0:
                                {
                                    Singleton<GoogleManager>.instance.Active_Achievements("ACHIEVEMENT_ID_TYPE0_LV15");
                                }
                                break;
                            case 1:
                                {
                                    Singleton<GoogleManager>.instance.Active_Achievements("ACHIEVEMENT_ID_TYPE1_LV15");
                                }
                                break;
                            case 2:
                                {
                                    Singleton<GoogleManager>.instance.Active_Achievements("ACHIEVEMENT_ID_TYPE2_LV15");
                                }
                                break;
                            case 3:
                                {
                                    Singleton<GoogleManager>.instance.Active_Achievements("ACHIEVEMENT_ID_TYPE3_LV15");
                                }
                                break;
                            case 4:
                                {
                                    Singleton<GoogleManager>.instance.Active_Achievements("ACHIEVEMENT_ID_TYPE4_LV15");
                                }
                                break;
                            case 5:
                                {
                                    Singleton<GoogleManager>.instance.Active_Achievements("ACHIEVEMENT_ID_TYPE5_LV15");
                                }
                                break;
                        }
                    }
                    else if (mFlight_Level >= 30 && mFlight_Level < 45)
                    {
                        switch (mFlightType_Category)
                        {
                            case 0:
                                {
                                    Singleton<GoogleManager>.instance.Active_Achievements("ACHIEVEMENT_ID_TYPE0_LV30");
                                }
                                break;
                            case 1:
                                {
                                    Singleton<GoogleManager>.instance.Active_Achievements("ACHIEVEMENT_ID_TYPE1_LV30");
                                }
                                break;
                            case 2:
                                {
                                    Singleton<GoogleManager>.instance.Active_Achievements("ACHIEVEMENT_ID_TYPE2_LV30");
                                }
                                break;
                            case 3:
                                {
                                    Singleton<GoogleManager>.instance.Active_Achievements("ACHIEVEMENT_ID_TYPE3_LV30");
                                }
                                break;
                            case 4:
                                {
                                    Singleton<GoogleManager>.instance.Active_Achievements("ACHIEVEMENT_ID_TYPE4_LV30");
                                }
                                break;
                            case 5:
                                {
                                    Singleton<GoogleManager>.instance.Active_Achievements("ACHIEVEMENT_ID_TYPE5_LV30");
                                }
                                break;
                        }
                    }
                    else if (mFlight_Level >= 45)
                    {
                        switch (mFlightType_Category)
                        {
                            case 0:
                                {
                                    Singleton<GoogleManager>.instance.Active_Achievements("ACHIEVEMENT_ID_TYPE0_LV45");
                                }
                                break;
                            case 1:
                                {
                                    Singleton<GoogleManager>.instance.Active_Achievements("ACHIEVEMENT_ID_TYPE1_LV45");
                                }
                                break;
                            case 2:
                                {
                                    Singleton<GoogleManager>.instance.Active_Achievements("ACHIEVEMENT_ID_TYPE2_LV45");
                                }
                                break;
                            case 3:
                                {
                                    Singleton<GoogleManager>.instance.Active_Achievements("ACHIEVEMENT_ID_TYPE3_LV45");
                                }
                                break;
                            case 4:
                                {
                                    Singleton<GoogleManager>.instance.Active_Achievements("ACHIEVEMENT_ID_TYPE4_LV45");
                                }
                                break;
                            case 5:
                                {
                                    Singleton<GoogleManager>.instance.Active_Achievements("ACHIEVEMENT_ID_TYPE5_LV45");
                                }
                                break;
                        }
                    }
                }

                Singleton<CachedManager>.instance.mUserLevel_Text.SetText("Lv. " + mFlight_Level);
                Singleton<CachedManager>.instance.mUserLevel_ShadowText.SetText("Lv. " + mFlight_Level);
                Singleton<CachedManager>.instance.mUserSkillPoint_Text.SetText("SKILL POINT : " + mSkill_Point);

                // The menu opens and its animation plays only on the change from no unspent
                // points; the ranking button and experience frame are hidden on every level-up.
                if (!mIsExtra_Point)
                {
                    mIsExtra_Point = true;

                    Singleton<CachedManager>.instance.mSkillUP_Menu.SetActive(true);
                    Singleton<CachedManager>.instance.mSkillUp_OpenAni.Play();
                }

                Singleton<CachedManager>.instance.mRankingBtn.SetActive(false);
                Singleton<CachedManager>.instance.mExpFrame.SetActive(false);

                // At level 45 the gauge is full. Otherwise it shows progress inside the current
                // band; thresholds 100 and 250 with 175 exp give 0.5.
                if (mFlight_Level == 45)
                {
                    Singleton<CachedManager>.instance.mUserExp_Gauge.fillAmount = 1f;
                }
                else
                {
                    float tCurrentExp_Percent = (float)(mGetTotalExp - Singleton<StatData>.instance.LevelUp_EXP[mFlight_Level - 1]) / (Singleton<StatData>.instance.LevelUp_EXP[mFlight_Level] - Singleton<StatData>.instance.LevelUp_EXP[mFlight_Level - 1]);

                    Singleton<CachedManager>.instance.mUserExp_Gauge.fillAmount = tCurrentExp_Percent;

                    // If experience still passes the next threshold, the method calls itself with
                    // zero experience to gain one more level. So a reward crossing two thresholds
                    // gives two levels, and each pass saves the total score again.
                    if (mGetTotalExp >= Singleton<StatData>.instance.LevelUp_EXP[mFlight_Level])
                    {
                        GetScore(0, false, tName);
                        return;
                    }
                }
            }
            else
            {
                // Without a level-up, only the progress gauge is refreshed, using the same band
                // formula.
                float tCurrentExp_Percent = (float)(mGetTotalExp - Singleton<StatData>.instance.LevelUp_EXP[mFlight_Level - 1]) / (Singleton<StatData>.instance.LevelUp_EXP[mFlight_Level] - Singleton<StatData>.instance.LevelUp_EXP[mFlight_Level - 1]);

                Singleton<CachedManager>.instance.mUserExp_Gauge.fillAmount = tCurrentExp_Percent;
            }
        }
    }

    /// <summary>
    /// If the banner is already showing, it is turned off first, so turning it on again restarts it
    /// with the new name.
    /// </summary>
    public void KilledAnimation(string tName)
    {
        if (!Singleton<CachedManager>.instance.mKilledAniObject.activeSelf)
        {
            Singleton<CachedManager>.instance.mKilledNickName.SetText(tName);
            Singleton<CachedManager>.instance.mKilledAniObject.SetActive(true);
            Singleton<CachedManager>.instance.mKilledAnimator.Play("KilledAni");
        }
        else
        {
            Singleton<CachedManager>.instance.mKilledAniObject.SetActive(false);

            Singleton<CachedManager>.instance.mKilledNickName.SetText(tName);
            Singleton<CachedManager>.instance.mKilledAniObject.SetActive(true);
            Singleton<CachedManager>.instance.mKilledAnimator.Play("KilledAni");
        }
    }

    /// <summary>
    /// The contact area is disabled before the delayed window check starts.
    /// </summary>
    public override void DoDestroyAni()
    {
        base.DoDestroyAni();

        mAI_ContactArea.SetActive(false);

        StartCoroutine(CheckDead());
    }

    /// <summary>
    /// Waits 0.15 s, then picks a window by the level stored in GameManager.mPlayerData rather than
    /// this flight's level: 5 or below opens the result window, higher opens the continue prompt.
    /// The mIsOpen checks keep a window from being opened twice.
    /// </summary>
    IEnumerator CheckDead()
    {
        yield return new WaitForSeconds(0.15f);

        // 결과창 호출
        
        if (GameManager.mPlayerData.mFlight_Level <= 5)
        {
            if (UIWindowResult.instance.mIsOpen != true)
            {
                UIWindowResult.instance.InitWindow();
                UIWindowResult.instance.Open(false);
            }
        }
        else
        {
            if (UIWindowContinueMsg.instance.mIsOpen != true)
            {
                UIWindowContinueMsg.instance.Open(false);
            }
        }
    }

    /// <summary>
    /// Uses the same window choice as CheckDead, but with no delay.
    /// </summary>
    public override void Dead_To_ReStart()
    {
        mAI_ContactArea.SetActive(false);

        // 결과창 호출
        if (GameManager.mPlayerData.mFlight_Level <= 5)
        {
            if (UIWindowResult.instance.mIsOpen != true)
            {
                UIWindowResult.instance.InitWindow();
                UIWindowResult.instance.Open(false);
            }
        }
        else
        {
            if (UIWindowContinueMsg.instance.mIsOpen != true)
            {
                UIWindowContinueMsg.instance.Open(false);
            }
        }
    }

    /// <summary>
    /// Only works when mIsSkillReady is set. It resets the timer to the full cooldown and hides the
    /// button, so Update resumes filling the overlay. Categories outside 0 to 5 run no skill, but
    /// they still reset the cooldown and add to the use count.
    /// </summary>
    public void Btn_UseSkill()
    {
        if (mIsSkillReady)
        {
            mCurrentSkillCoolTimer = mSpecialCoolTime;

            mIsActiveSkillBtn = false;
            Singleton<CachedManager>.instance.mSkillBtn_Img.enabled = false;

            switch (mFlightType_Category)
            {
                case 0:
                    {
                        Active_Skill_0();
                    }
                    break;
                case 1:
                    {
                        Active_Skill_1();
                    }
                    break;
                case 2:
                    {
                        Active_Skill_2();
                    }
                    break;
                case 3:
                    {
                        Active_Skill_3();
                    }
                    break;
                case 4:
                    {
                        Active_Skill_4();
                    }
                    break;
                case 5:
                    {
                        Active_Skill_5();
                    }
                    break;
            }

            GameManager.mActor_UseSpecialCount++;
        }
    }


    /// <summary>
    /// Each Active_Skill method pairs one category's skill with its sound effect, and the skill
    /// runs first.
    /// </summary>
    public void Active_Skill_0()
    {
        Skill_Heal();
        Singleton<SoundManager>.instance.Effect_Skill_HPHeal();
    }

    public void Active_Skill_1()
    {
        Skill_Laser();
        Singleton<SoundManager>.instance.Effect_Skill_Laser();
    }

    public void Active_Skill_2()
    {
        Skill_Summon();
        Singleton<SoundManager>.instance.Effect_Skill_Summon();
    }

    public void Active_Skill_3()
    {
        Skill_Shield();
        Singleton<SoundManager>.instance.Effect_Skill_Shield();
    }

    public void Active_Skill_4()
    {
        Skill_Dash();
        Singleton<SoundManager>.instance.Effect_Skill_Dash();
    }

    public void Active_Skill_5()
    {
        Skill_Boom();
        Singleton<SoundManager>.instance.Effect_Skill_Bomb();
    }

}
