// The start: plays the host's part. It loads the scene, runs 60 frames a second of game time,
// reads typed commands (the player's touches) from standard input, one a line, and prints what
// the screen shows after each.
using System;
using System.Globalization;
using System.Linq;
using Assets.SimpleAndroidNotifications;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Printed once at start, and again whenever a command word is unknown or its arguments are
    /// missing or fail to parse.
    /// </summary>
    private const string Help =
        "commands: select N | buy | nick NAME | play | move X Y | wait N | skill | up N | continue | giveup | retry | ad N | pause | resume | quit";

    public static void Main()
    {
        Scene.Load();
        // Advances the host by 0.5 before the first screen is printed, in the same unit the wait
        // command passes to Host.Run.
        Host.Run(0.5f);
        Console.WriteLine(Help);
        Show();

        string tLine;
        // Reading stops at end of input, when ReadLine returns null, and then Host.Quit runs; the
        // quit command instead returns from Main straight after Do has called Host.Quit itself, so
        // Quit is reached only once on either path.
        while ((tLine = Console.ReadLine()) != null)
        {
            // Empty entries are dropped, so "move  1   2" still yields three words; a blank line
            // is skipped without an echo or a screen.
            string[] tWords = tLine.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (tWords.Length == 0)
            {
                continue;
            }
            Console.WriteLine("> " + tLine.Trim());
            try
            {
                if (!Do(tWords))
                {
                    return;
                }
            }
            catch (Exception tError) when (tError is FormatException || tError is IndexOutOfRangeException)
            {
                // A missing argument (for example "select" alone, which indexes past the array) or
                // an unparsable number lands here and prints help; other exceptions are not
                // caught, and the screen below is still shown after help.
                Console.WriteLine(Help);
            }
            Show();
        }
        Host.Quit();
    }

    private static float Number(string tWord)
    {
        // The invariant culture makes "0.5" parse the same on every locale; commands that need a
        // whole number cast the result, which truncates.
        return float.Parse(tWord, CultureInfo.InvariantCulture);
    }

    // Whether the button a command stands for is on the screen.
    private static bool Shown(string tCommand)
    {
        CachedManager tCached = Singleton<CachedManager>.instance;
        // Commands not listed here, including move, wait, ad, pause, resume, quit and unknown
        // words, always pass.
        switch (tCommand)
        {
            case "select": case "buy": case "nick": case "play": return UIWindowMain.instance.mIsOpen;
            case "continue": case "giveup": return UIWindowContinueMsg.instance.mIsOpen;
            case "retry": return UIWindowResult.instance.mIsOpen;
            // The skill button counts as shown only while its image is enabled, the same flag Show
            // prints as "ready" or "cooling".
            case "skill": return GameManager.mIsInGamePlaying && tCached.mSkillBtn_Img.enabled;
            case "up": return GameManager.mIsInGamePlaying && tCached.mSkillUP_Menu.activeSelf;
            default: return true;
        }
    }

    /// <summary>
    /// Returns false only for quit, which ends Main; every other path, including the help reply for
    /// an unknown word, calls Host.Step once before returning true.
    /// </summary>
    private static bool Do(string[] tWords)
    {
        GameManager tGame = Singleton<GameManager>.instance;
        // The screen check runs before any argument is parsed, so a hidden button is refused even
        // when its arguments are bad.
        if (!Shown(tWords[0]))
        {
            Console.WriteLine("  that button is not on the screen");
            return true;
        }
        switch (tWords[0])
        {
            case "select":
                // The plane index is truncated, so "select 3.9" selects plane 3.
                UIWindowMain.instance.Btn_SelectFlight((int)Number(tWords[1]));
                break;
            case "buy":
                UIWindowMain.instance.Btn_BuyFlight();
                break;
            case "nick":
                // The nickname is every word after "nick" joined by single spaces, so runs of
                // spaces collapse; "nick" alone sets empty text.
                Scene.NickNameInput.SetText(string.Join(" ", tWords, 1, tWords.Length - 1));
                tGame.SetUser_NickName(Scene.NickNameInput);
                break;
            case "play":
                tGame.Btn_SoundPlay();
                UIWindowMain.instance.Btn_Start();
                break;
            case "move":
                // The direction is written straight onto the joystick and is not normalized here;
                // it stays in effect until the next move command.
                Singleton<CachedManager>.instance.mJoystickController.currentDirection = new Vector2(Number(tWords[1]), Number(tWords[2]));
                break;
            case "wait":
                Host.Run(Number(tWords[1]));
                break;
            case "skill":
                GameManager.mPlayerData.Btn_UseSkill();
                break;
            case "up":
                // Picks the GameManager method by name through reflection, so "up 3" invokes
                // SkillUP_Btn_3 with no arguments.
                typeof(GameManager).GetMethod("SkillUP_Btn_" + (int)Number(tWords[1])).Invoke(tGame, null);
                break;
            case "continue":
                UIWindowContinueMsg.instance.Btn_Continue();
                break;
            case "giveup":
                UIWindowContinueMsg.instance.Btn_GiveUp();
                break;
            case "retry":
                UIWindowResult.instance.Btn_Retry();
                break;
            case "ad":
                // Only a notice is printed here; the show call below is made whether or not an ad
                // is ready.
                if (!Scene.AdManager.IsReadyRewardAD_Unity())
                {
                    Console.WriteLine("  no ad is ready");
                }
                Scene.AdManager.Show_RewardAD((int)Number(tWords[1]));
                break;
            case "pause":
                Host.Pause(true);
                break;
            case "resume":
                Host.Pause(false);
                break;
            case "quit":
                // Quit runs before the goodbye line, and returning false makes Main return without
                // printing another screen.
                Host.Quit();
                Console.WriteLine("saved; bye");
                return false;
            default:
                Console.WriteLine(Help);
                break;
        }
        Host.Step();
        return true;
    }

    /// <summary>
    /// Checked in order, so a paused host reads "paused" whatever window is open; with plane 2
    /// selected and mUser_FlightOpen[2] false, the main window reads "main (plane 2, locked)".
    /// </summary>
    private static string Window()
    {
        if (Host.IsPaused) return "paused";
        if (UIWindowMain.instance.mIsOpen) return "main (plane " + GameManager.mMainFlightType + (GameManager.mUser_FlightOpen[GameManager.mMainFlightType] ? ", unlocked)" : ", locked)");
        if (UIWindowContinueMsg.instance.mIsOpen) return "continue?";
        if (UIWindowResult.instance.mIsOpen) return "result: score " + UIWindowResult.instance.mScore_Text.text + ", kills " + UIWindowResult.instance.mKill_Text.text + ", coins " + UIWindowResult.instance.mCoin_Text.text
            + ", best score " + UIWindowResult.instance.mBestScore_Text.text + ", best kills " + UIWindowResult.instance.mBestKill_Text.text;
        return "in game";
    }

    // The minimap's markers as their local positions; a marker parked at 9999 is hidden.
    private static string MiniMapLine()
    {
        MiniMap tMiniMap = Singleton<MiniMap>.instance;
        Vector2 tPlayer = tMiniMap.mMiniMapPlayer.localPosition;
        string tLine = "minimap: you " + tPlayer;
        if (tMiniMap.mMiniMapCrown.localPosition.x != 9999)
        {
            tLine += "  crown " + (Vector2)tMiniMap.mMiniMapCrown.localPosition;
        }
        if (tMiniMap.mMiniMapSkull.localPosition.x != 9999)
        {
            tLine += "  skull " + (Vector2)tMiniMap.mMiniMapSkull.localPosition;
        }
        // Cursor markers parked at 9999 are skipped; the rest are sorted by distance from the
        // player's marker in minimap-local space, and at most three are printed.
        var tNearest = tMiniMap.mMiniMapCurser.Select(t => (Vector2)t.localPosition).Where(t => t.x != 9999)
            .OrderBy(t => (t - tPlayer).magnitude).Take(3);
        return tLine + "  nearest " + string.Join(" ", tNearest);
    }

    private static void Show()
    {
        CachedManager tCached = Singleton<CachedManager>.instance;
        // The wallet comes from the first of the coin labels only.
        Console.WriteLine("  [" + Window() + "]  wallet " + tCached.mUserCoin_Text[0].text + "  " + GUI.lastLabel);
        Flight_User tUser = GameManager.mPlayerData;
        // The detailed lines appear only while a round is being played and the player's plane
        // exists.
        if (GameManager.mIsInGamePlaying && tUser != null)
        {
            Console.WriteLine("  " + tCached.mUserLevel_Text.text + "  EXP " + tUser.mFlight_Profile_Exp.text + "  " + tCached.mUserSkillPoint_Text.text
                + "  HP " + tUser.mCurrentHP + "/" + tUser.mMaxHP + "  coins " + tUser.mGetTotalCoin + "  kills " + tUser.mKillCount
                + "  skill " + (tCached.mSkillBtn_Img.enabled ? "ready" : "cooling") + "  at " + tUser.CachedTransform.position);
            Console.WriteLine("  " + MiniMapLine());
            if (tCached.mKilledAniObject.activeSelf)
            {
                Console.WriteLine("  you shot down " + tCached.mKilledNickName.text);
            }
            if (tUser.mIsDestroy)
            {
                // A bot killer is preferred over a shape killer; "?" is printed when neither field
                // is set.
                Console.WriteLine("  shot down by " + (tCached.mUserKilledByAI != null ? tCached.mUserKilledByAI.mObject_NickName
                    : tCached.mUserKilledByObject != null ? tCached.mUserKilledByObject.mObject_NickName : "?"));
            }
            for (int i = 0; i < 5; i++)
            {
                // Rows one to four are numbered 1 to 4, while the fifth row takes its number from
                // its own label.
                string tNumber = i == 4 ? tCached.mRanking_5_Number.text : (i + 1).ToString();
                // A star marks the row whose my-frame object is active; a null name prints as
                // empty, padded to 20 characters.
                Console.WriteLine("   " + tNumber.PadLeft(2) + ". " + (tCached.mRanking_MyFrame[i].activeSelf ? "*" : " ")
                    + (tCached.mRanking_NickName[i].text ?? "").PadRight(20) + tCached.mRanking_Score[i].text);
            }
        }
        foreach (NotificationParams tNotification in NotificationManager.scheduled)
        {
            // Each scheduled notification is listed after every command, its delay formatted as
            // days, hours and minutes, for example "1d 03h 05m".
            Console.WriteLine("  [notification in " + tNotification.Delay.ToString(@"d\d\ hh\h\ mm\m") + "] " + tNotification.Title + ": " + tNotification.Message);
        }
    }
}
