using UnityEngine;

/// <summary>
/// Signs the player in to the games service and sends the saved high score to the leaderboard.
/// </summary>
public class gpg_manager : MonoBehaviour
{
    public const string leaderboard = "highscore";

    void Start()
    {
        Social.localUser.Authenticate(success => Debug.Log("signed in " + success));
    }

    public static void reportscore()
    {
        Social.ReportScore(PlayerPrefs.GetInt("highscore"), leaderboard, success => Debug.Log("reported " + success));
    }
}
