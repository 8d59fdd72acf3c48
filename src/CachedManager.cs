/*
 * Holds the sprites, HUD widgets, ranking rows, camera and last killer that the other scripts read
 * through the singleton instance; every field is filled in from outside. The ranking arrays are
 * parallel, so index i of the names, scores, gauges, plane images and my-frames describes the same
 * row. Both killer fields are overwritten together when the player dies.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// The scene's HUD references, shared by the game's scripts.
/// </summary>
public class CachedManager : Singleton<CachedManager>
{
    #region Sprite

    public Sprite[] mUserFlight_Sprite;
    public Sprite[] mAIFlight_Sprite;
    public Sprite[] mUserSkill_Sprite;
    public Sprite[] mUserSkill_UnActive_Sprite;
    public Sprite[] mFlight_RankIcon; // 0 : 왕관, 1 : 해골
    public Sprite[] mScoreObject_Sprite;

    #endregion

    #region HUD

    public Image mSkillBtn_Img;
    public Image mSkillBtn_Img_UnActive;
    public Image mSkillBtn_CoolImg;
    public Image mUserExp_Gauge;
    public Image[] mUserSkill_Gauge;

    public TMP_Text mUserLevel_Text;
    public TMP_Text mUserLevel_ShadowText;
    public TMP_Text mUserSkillPoint_Text;
    public TMP_Text[] mUserCoin_Text;

    public GameObject mSkillUP_Menu;
    public Animation mSkillUp_OpenAni;
    public GameObject mRankingBtn;
    public GameObject mExpFrame;

    public GameObject mKilledAniObject;
    public Animator mKilledAnimator;
    public TMP_Text mKilledNickName;

    public JoystickController mJoystickController;

    #endregion

    #region Ranking

    public TMP_Text[] mRanking_NickName;
    public TMP_Text[] mRanking_Score;
    public Image[] mRanking_Gauge;
    public Image[] mRanking_FlightImg;
    public GameObject[] mRanking_MyFrame;
    public TMP_Text mRanking_5_Number;

    #endregion

    public Camera IngameCamera;
    public AudioListener Camera_AudioListener;

    // 유저를 처치한 대상
    public FlightObjectControl mUserKilledByAI;
    public ScoreObjectControl mUserKilledByObject;
}
