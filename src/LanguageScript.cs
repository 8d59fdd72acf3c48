/*
 * Keeps the bot name words and dialog lines in shared lists, and writes the scene's button labels
 * in Korean or English, chosen by GameManager.mIsKorean at each call. Set_NickName and Set_Dialog
 * rebuild their lists, and UIChange relabels the buttons, so all three must run again after the
 * language flag changes.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

/// <summary>
/// Korean or English texts, by GameManager.mIsKorean: bot name words, dialog lines and the labels
/// of the scene's windows.
/// </summary>
public class LanguageScript : MonoBehaviour
{
    public static List<string> mNickName = new List<string>();
    public static List<string> mDialog = new List<string>();

    // 시작, 구매, 이어하기, 포기, 다시하기, 무료 코인
    public TMP_Text[] mUIText;

    private static readonly string[] mUIText_Korean = { "시작", "구매", "이어하기", "포기", "다시하기", "무료 코인" };
    private static readonly string[] mUIText_English = { "START", "BUY", "CONTINUE", "GIVE UP", "RETRY", "FREE COIN" };

    public static void Set_NickName()
    {
        // Clearing first makes a second call replace the words instead of adding another set.
        mNickName.Clear();
        if (GameManager.mIsKorean)
        {
            mNickName.AddRange(new[] { "빨간", "파란", "하늘", "번개", "폭풍", "강철", "독수리", "늑대", "여우", "매", "별", "용" });
        }
        else
        {
            mNickName.AddRange(new[] { "Red", "Blue", "Sky", "Bolt", "Storm", "Iron", "Eagle", "Wolf", "Fox", "Hawk", "Star", "Ace" });
        }
    }

    public static void Set_Dialog()
    {
        mDialog.Clear();
        if (GameManager.mIsKorean)
        {
            // Lines are read by position, so both languages keep the same seven lines in the same
            // order; position 0 is the not-enough-coins line.
            mDialog.AddRange(new[]
            {
                "코인이 부족합니다.",
                "잠긴 기체입니다.",
                "기체가 열렸습니다!",
                "무료 코인을 받았습니다!",
                "광고를 준비 중입니다.",
                "닉네임을 입력하세요.",
                "전투기가 기다리고 있어요! 다시 날아올라 보세요."
            });
        }
        else
        {
            mDialog.AddRange(new[]
            {
                "Not enough coins.",
                "This plane is locked.",
                "Plane unlocked!",
                "Free coins received!",
                "No ad is ready yet.",
                "Enter a nickname.",
                "Your plane is waiting! Come back and fly."
            });
        }
    }

    // 라벨 언어 변경
    public static void UIChange()
    {
        // The script is looked up once and kept in GameManager, so later calls skip the scene
        // search.
        if (GameManager.mLanguage == null)
        {
            GameManager.mLanguage = FindObjectOfType<LanguageScript>();
        }

        string[] tTexts = GameManager.mIsKorean ? mUIText_Korean : mUIText_English;
        // Text i goes to label i, so mUIText may hold at most six labels, ordered as in the arrays
        // above.
        for (int i = 0; i < GameManager.mLanguage.mUIText.Length; i++)
        {
            GameManager.mLanguage.mUIText[i].SetText(tTexts[i]);
        }
    }
}
