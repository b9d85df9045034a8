// Stand-in for Unity's static UnityEngine.Social: passes every call to the active platform, the Google Play Games stand-in.
using System;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            PlayGamesPlatform.Instance.ReportScore(score, board, callback);
        }

        public static void LoadScores(string leaderboardID, Action<IScore[]> callback)
        {
            PlayGamesPlatform.Instance.LoadScores(leaderboardID, callback);
        }

        public static void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback)
        {
            PlayGamesPlatform.Instance.LoadUsers(userIDs, callback);
        }

        public static void ShowLeaderboardUI()
        {
            PlayGamesPlatform.Instance.ShowLeaderboardUI();
        }
    }
}
