using UnityEngine;

/// <summary>
/// Opens the phone game service's leaderboard and achievements screens. Kept across scenes; later
/// copies destroy their own GameObject.
/// </summary>
public class ManagerGooglePlayGames : MonoBehaviour
{
    public static ManagerGooglePlayGames managerGooglePlayGames;

    void Awake()
    {
        if (managerGooglePlayGames == null)
        {
            managerGooglePlayGames = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (managerGooglePlayGames != this)
        {
            Destroy(gameObject);
        }
    }

    public void ShowLeaderBoard()
    {
        Social.ShowLeaderboardUI();
    }

    public void ShowAchievementsUI()
    {
        Social.ShowAchievementsUI();
    }
}
