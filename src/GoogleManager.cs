/*
 * Signs the local user in through Unity's Social API when the scene starts, and reports any
 * achievement by id as fully complete.
 */
using UnityEngine;

/// <summary>
/// Sign-in and achievements.
/// </summary>
public class GoogleManager : Singleton<GoogleManager>
{
    private void Start()
    {
        Social.localUser.Authenticate((bool tSuccess) =>
        {
            if (tSuccess)
            {
                GameManager.mIsGoogleLogin = true;
                // This runs only after a successful sign-in, so the login achievements are checked
                // only while signed in.
                GameManager.LoginAcheiveCheck();
            }
        });
    }

    // 도전과제 달성
    public void Active_Achievements(string tId)
    {
        Social.ReportProgress(tId, 100.0, (bool tSuccess) => { });
    }
}
