// Stand-in for the Unity engine's outside services, which are not rebuilt: Social, the phone's game
// service (sign-in, leaderboards, achievements), and Advertisement, the video-ad service. Each only
// logs what was asked of it.
namespace UnityEngine
{
    public static class Social
    {
        public static void ShowLeaderboardUI() => Debug.Log("Social: leaderboard screen");

        public static void ShowAchievementsUI() => Debug.Log("Social: achievements screen");
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Show() => Debug.Log("Advertisement: video ad shown");
    }
}
