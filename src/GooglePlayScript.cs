using UnityEngine;

/// <summary>
/// Signs the player in to the games service and reports the leaderboard score and achievements
/// through Unity's Social API. One object is kept across scene loads.
/// </summary>
public class GooglePlayScript : MonoBehaviour
{
    public static GooglePlayScript instance;

    void Awake()
    {
        // The menu scene holds a copy each time it loads; only the first one stays.
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
        Social.localUser.Authenticate((bool success) => { });
    }

    public void AddToLeaderboard(string id, int score)
    {
        Social.ReportScore(score, id, (bool success) => { });
    }

    public void UnlockCandyAchiement(string id)
    {
        Social.ReportProgress(id, 100, (bool success) => { });
    }

    public void UnlockAstronautAchievement(string id)
    {
        Social.ReportProgress(id, 100, (bool success) => { });
    }

    public void UnlockMars(string id)
    {
        Social.ReportProgress(id, 100, (bool success) => { });
    }
}
