/*
 * Wraps Unity's Social API for Game Center. When the setting is on, StartGameCenter marks the
 * service as started and signs the user in, and every report or UI call must first pass IsActive.
 * GameCenterOff only clears the started flag, so calls stop but nothing signs the user out. Each
 * achievement method reports one fixed id at full progress through ReportAchievement.
 */
using UnityEngine;

/// <summary>
/// Game Center through Social. Scores and achievements are reported only while Game Center is
/// turned on in the settings and the local user is signed in.
/// </summary>
public class GameCenterAccess : MonoBehaviour
{
    public static GameCenterAccess instance = null;

    private const string leaderboardID = "catcher.prizes";

    private bool blStarted = false;

    void Awake()
    {
        instance = this;
    }

    bool IsActive()
    {
        // All three must hold: started since the last GameCenterOff, the setting still at 1, and
        // the user signed in. Turning the setting off later blocks calls even without
        // GameCenterOff.
        return blStarted && PrefsManager.Instance.GameCenterOnOff() == 1 && Social.localUser.authenticated;
    }

    /// <summary>
    /// Signs the local user in when Game Center is turned on.
    /// </summary>
    public void StartGameCenter()
    {
        if (PrefsManager.Instance.GameCenterOnOff() != 1)
        {
            return;
        }
        // The started flag is set before authentication finishes, so IsActive stays false until
        // sign-in succeeds.
        blStarted = true;
        if (!Social.localUser.authenticated)
        {
            Social.localUser.Authenticate(success => Debug.Log("GameCenter Authenticate : " + success));
        }
    }

    public void GameCenterOff()
    {
        blStarted = false;
    }

    public void ShowLeaderboard()
    {
        if (IsActive())
        {
            Social.ShowLeaderboardUI();
        }
    }

    public void ShowAchievements()
    {
        if (IsActive())
        {
            Social.ShowAchievementsUI();
        }
    }

    public void SendHighScore(int score)
    {
        if (IsActive())
        {
            // The result is ignored, so a failed report is not retried.
            Social.ReportScore(score, leaderboardID, success => { });
        }
    }

    void ReportAchievement(string achievementID)
    {
        if (IsActive())
        {
            // Progress 100.0 marks the achievement as fully complete.
            Social.ReportProgress(achievementID, 100.0, success => { });
        }
    }

    public void AchivementFirst() { ReportAchievement("catcher.first"); }
    public void Achivement10prize() { ReportAchievement("catcher.prize10"); }
    public void Achivement100prize() { ReportAchievement("catcher.prize100"); }
    public void Achivement10diff() { ReportAchievement("catcher.diff10"); }
    public void AchivementComplete() { ReportAchievement("catcher.complete"); }
    public void AchivementDoubleget() { ReportAchievement("catcher.doubleget"); }
    public void Achivement10Doubleget() { ReportAchievement("catcher.doubleget10"); }
    public void Achivement100times() { ReportAchievement("catcher.play100"); }
    public void AchivementSavings() { ReportAchievement("catcher.savings"); }
    public void AchivementSavingsKing() { ReportAchievement("catcher.savingsking"); }
}
