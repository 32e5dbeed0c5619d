// Stand-in for the Google Play Games sign-in, achievements and leaderboard, written from this
// project's calls. A sign-in service stand-in: it keeps what it is told in memory and prints it.
using System.Collections.Generic;
using UnityEngine;

public class PlayGSHandler : MonoBehaviour
{
    public static PlayGSHandler Instance;

    /// <summary>One id each for ACHV_1 .. ACHV_10, in that order.</summary>
    public string[] AchievementIDs = { "achievement_1", "achievement_2", "achievement_3", "achievement_4", "achievement_5",
        "achievement_6", "achievement_7", "achievement_8", "achievement_9", "achievement_10" };

    bool signedIn;
    long bestScore;
    readonly List<string> unlocked = new List<string>();

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void AuthenticatePlayer()
    {
        signedIn = true;
        Debug.Log("PlayGSHandler signed in");
    }

    public void SignInOut()
    {
        signedIn = !signedIn;
        Debug.Log("PlayGSHandler " + (signedIn ? "signed in" : "signed out"));
    }

    public void UnlockAchievement(string id)
    {
        if (signedIn && !unlocked.Contains(id))
            unlocked.Add(id);
    }

    public void SubmitScore(long score)
    {
        if (signedIn && score > bestScore)
            bestScore = score;
    }

    public void ShowAchievements() =>
        Debug.Log(signedIn ? "PlayGSHandler achievements: " + string.Join(", ", unlocked) : "PlayGSHandler nobody is signed in");

    public void ShowLeaderBoard() =>
        Debug.Log(signedIn ? "PlayGSHandler best score: " + bestScore : "PlayGSHandler nobody is signed in");
}
