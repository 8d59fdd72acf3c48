/*
 * Checks the skill-up buttons and each plane type's special skill: the stats each button raises,
 * the cap, the menu closing on the last point, and the heal, laser, drones, shield, dash and bomb
 * of plane types 0 to 5. The second class relaunches between plane types so each starts from a
 * fresh scene. Bullets counts the active Bullet children of the in-game root as a measure of
 * firing.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SkillUpTests : GameTest
{
    // Each button raises its skill and the stat it stands for; 7 shortens the cooldown.
    [Fact]
    public void SkillUpButtonsRaiseStats()
    {
        Play();
        // A total of Exp[8] gives level 9 and eight points, one for each of the eight buttons.
        Player.GetScore(Singleton<StatData>.instance.LevelUp_EXP[8], false);
        // A running cooldown of 10 lets the test see that shortening the special cooldown also
        // shortens the time still left.
        Player.mCurrentSkillCoolTimer = 10;
        var tBefore = (Player.mHPRegen, Player.mMaxHP, Player.mBodyDamage, Player.mBulletSpeed, Player.mMissileDamage,
            Player.mMissileCoolTime, Player.mMaxMoveSpeed, Player.mSpecialCoolTime);
        for (int i = 0; i < 8; i++)
        {
            // The buttons are looked up by name, SkillUP_Btn_0 to SkillUP_Btn_7, and invoked on
            // the GameManager instance.
            typeof(GameManager).GetMethod("SkillUP_Btn_" + i).Invoke(Game, null);
            Assert.Equal(1, Player.mSkillLevel[i]);
            // One level shows as a gauge fill of 0.155.
            Assert.Equal(0.155f, Cached.mUserSkill_Gauge[i].fillAmount, 3);
        }
        Assert.True(Player.mHPRegen > tBefore.Item1);
        Assert.True(Player.mMaxHP > tBefore.Item2);
        Assert.True(Player.mBodyDamage > tBefore.Item3);
        Assert.True(Player.mBulletSpeed > tBefore.Item4);
        Assert.True(Player.mMissileDamage > tBefore.Item5);
        Assert.True(Player.mMissileCoolTime < tBefore.Item6);
        Assert.True(Player.mMaxMoveSpeed > tBefore.Item7);
        Assert.True(Player.mSpecialCoolTime < tBefore.Item8);
        // The time still left drops by exactly the amount the cooldown itself dropped.
        Assert.Equal(10 - (tBefore.Item8 - Player.mSpecialCoolTime), Player.mCurrentSkillCoolTimer, 3);
        Assert.Equal(8, Singleton<SoundManager>.instance.mEffectSource.played.Count(c => c.name == "mSkill_UP_Clip"));
    }

    // A skill stops at 7; spending the last point closes the menu.
    [Fact]
    public void SkillCapAndLastPoint()
    {
        Play();
        Player.GetScore(Singleton<StatData>.instance.LevelUp_EXP[8], false);
        for (int i = 0; i < 8; i++)
        {
            // Eight presses on one button: seven are spent and the eighth is refused at the cap,
            // leaving one of the eight points.
            Game.SkillUP_Btn_0();
        }
        Assert.Equal(7, Player.mSkillLevel[0]);
        Assert.Equal(1, Player.mSkill_Point);
        Assert.True(Cached.mSkillUP_Menu.activeSelf);

        // Spending the last point closes the menu, returns it to (35, 130, 0) and brings back the
        // ranking button and the experience frame.
        Game.SkillUP_Btn_1();
        Assert.Equal(0, Player.mSkill_Point);
        Assert.False(Player.mIsExtra_Point);
        Assert.False(Cached.mSkillUP_Menu.activeSelf);
        Assert.Equal(new Vector3(35, 130, 0), Cached.mSkillUP_Menu.transform.localPosition);
        Assert.True(Cached.mRankingBtn.activeSelf);
        Assert.True(Cached.mExpFrame.activeSelf);
        // With no points left, a further press changes nothing.
        Game.SkillUP_Btn_2();
        Assert.Equal(0, Player.mSkillLevel[2]);
    }
}

public class SkillTests : GameTest
{
    private static int Bullets()
    {
        Transform tInGame = Singleton<GameSceneManager>.instance.mInGameSceneObject.transform;
        // Inactive children are left out, so only bullets in flight are counted.
        return Enumerable.Range(0, tInGame.childCount).Select(tInGame.GetChild).Count(t => t.gameObject.activeSelf && t.gameObject.GetComponent<Bullet>() != null);
    }

    // The button shows when the cooldown is over, fires the plane's skill and cools down.
    [Fact]
    public void SkillButtonHealsAndCoolsDown()
    {
        Play(0);
        // The anti-damage flag keeps bot hits from changing the HP values checked below.
        Player.mIsAntiDamage = true;
        Assert.Same(Cached.mUserSkill_Sprite[0], Cached.mSkillBtn_Img.sprite);
        Assert.Same(Cached.mUserSkill_UnActive_Sprite[0], Cached.mSkillBtn_Img_UnActive.sprite);
        Assert.True(Cached.mSkillBtn_Img.enabled);

        // From 10 HP the heal adds Special_HealAmount; the button then hides and the use count
        // becomes 1.
        Player.mCurrentHP = 10;
        Player.Btn_UseSkill();
        Assert.Equal(10 + Player.mStatData.Special_HealAmount, Player.mCurrentHP);
        Assert.False(Cached.mSkillBtn_Img.enabled);
        Assert.Equal(1, GameManager.mActor_UseSpecialCount);
        // A second press during the cooldown is refused: the count stays at 1 and the cooldown
        // fill starts near 0.
        Player.Btn_UseSkill();
        Host.Step();
        Assert.Equal(1, GameManager.mActor_UseSpecialCount);
        Assert.True(Cached.mSkillBtn_CoolImg.fillAmount < 0.1f);

        Host.Run(Player.mSpecialCoolTime + 0.1f);
        Assert.True(Cached.mSkillBtn_Img.enabled);
        Player.Btn_UseSkill();
        // After the full cooldown the next heal is expected to stop at mMaxHP.
        Assert.Equal(Player.mMaxHP, Player.mCurrentHP);
    }

    // Laser fires every frame; drones orbit and fire for their time; shield blocks and spins.
    [Fact]
    public void LaserDronesAndShield()
    {
        Play(1);
        Player.Btn_UseSkill();
        Host.Run(1f);
        Assert.True(Player.mIsLaser);
        Assert.True(Bullets() > 50);
        // By 2.5 s in total the laser has ended.
        Host.Run(1.5f);
        Assert.False(Player.mIsLaser);

        // Relaunching resets the statics and the scene so the next plane type starts clean.
        Launch();
        Play(2);
        Player.Btn_UseSkill();
        SubFlightControl tDrones = Player.mSubFlightControl;
        Assert.True(tDrones.mSubFlight_Trans[0].gameObject.activeSelf);
        // Only the first drone is active after a single use.
        Assert.False(tDrones.mSubFlight_Trans[1].gameObject.activeSelf);
        Quaternion tOrbit = tDrones.transform.localRotation;
        Host.Run(1f);
        // A changed z rotation of the drone root shows that the drones orbit.
        Assert.NotEqual(tOrbit.z, tDrones.transform.localRotation.z);
        Assert.True(Bullets() > 0);
        // Drones called again while they still fly stay their own full time.
        Host.Run(5f);
        // The second call comes 6 s in; 5 s later the drones still fly, and the last wait ends
        // Special_DroneTime + 1 s after that call, when they are expected to be down.
        Player.mCurrentSkillCoolTimer = 0;
        Player.Btn_UseSkill();
        Host.Run(5f);
        Assert.True(tDrones.mIsActive);
        Host.Run(Player.mStatData.Special_DroneTime - 4f);
        Assert.False(tDrones.mIsActive);
        Assert.False(tDrones.mSubFlight_Trans[0].gameObject.activeSelf);

        Launch();
        Play(3);
        Host.Run(3f);
        Player.Btn_UseSkill();
        Quaternion tSpin = Player.mShieldObject.transform.localRotation;
        // One step is enough for the shield to turn.
        Host.Step();
        Assert.NotEqual(tSpin.z, Player.mShieldObject.transform.localRotation.z);
        double tHP = Player.mCurrentHP;
        // A bot's hit, passed with that bot's own side number, leaves HP unchanged while the
        // shield is up.
        Player.HitDamage(50, Bot().mAllyNum, Bot());
        Assert.Equal(tHP, Player.mCurrentHP);
        // After Special_ShieldTime the shield object is off and the anti-damage flag is cleared.
        Host.Run(Player.mStatData.Special_ShieldTime);
        Assert.False(Player.mShieldObject.activeSelf);
        Assert.False(Player.mIsAntiDamage);
    }

    // Dash speeds up and hits harder for its time; the bomb hits others in range only.
    [Fact]
    public void DashAndBomb()
    {
        Play(4);
        float tSpeed = Player.mMaxMoveSpeed;
        int tBody = Player.mBodyDamage;
        Player.Btn_UseSkill();
        Assert.True(Player.mIsDash);
        // Dash multiplies max speed by mDashSpeedRate and body damage by Special_DashDamageRate,
        // truncated to int; speed returns to its old value after Special_DashTime.
        Assert.Equal(tSpeed * Player.mDashSpeedRate, Player.mMaxMoveSpeed);
        Assert.Equal((int)(tBody * Player.mStatData.Special_DashDamageRate), Player.mBodyDamage);
        Host.Run(Player.mStatData.Special_DashTime + 0.1f);
        Assert.False(Player.mIsDash);
        Assert.Equal(tSpeed, Player.mMaxMoveSpeed);

        Launch();
        Play(5);
        // With mCritical at 0 the test can expect the exact computed blast damage.
        Player.mCritical = 0;
        Player.CachedTransform.position = Vector3.zero;
        Flight_AI tNear = Bot(0);
        Flight_AI tFar = Bot(1);
        // The near bot at distance 10 and the shape at distance 5 are expected to be inside the
        // blast; the bot at 30 is outside.
        tNear.CachedTransform.position = new Vector3(10, 0);
        tFar.CachedTransform.position = new Vector3(30, 0);
        tNear.mMaxHP = tNear.mCurrentHP = tFar.mMaxHP = tFar.mCurrentHP = 1000;
        ScoreObjectControl tShape = Singleton<ScoreObjectManager>.instance.ScoreObjectList_4[0];
        tShape.CachedTransform.position = new Vector3(0, 5);
        tShape.mCurrentHP = 1000;
        Player.Btn_UseSkill();
        // Expected damage is mMissileDamage × Special_BoomDamageRate truncated to int, taken from
        // 1000 HP.
        int tBlast = (int)(Player.mMissileDamage * Player.mStatData.Special_BoomDamageRate);
        Assert.Equal(1000 - tBlast, tNear.mCurrentHP);
        Assert.Equal(1000, tFar.mCurrentHP);
        Assert.Equal(1000 - tBlast, tShape.mCurrentHP);
        // The player survives its own bomb.
        Assert.True(Player.mCurrentHP > 0);
    }
}
