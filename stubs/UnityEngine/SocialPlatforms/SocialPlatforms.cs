// Stand-in for Unity's UnityEngine.SocialPlatforms interfaces (leaderboard, score, user profile, local user), served by the Google Play Games stand-in.
using System;

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile
    {
        string userName { get; }
    }

    public interface ILocalUser : IUserProfile
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface IScore
    {
        string userID { get; }
        string formattedValue { get; }
    }

    public interface ILeaderboard
    {
        string id { get; set; }
        string title { get; }
        IScore[] scores { get; }
        void LoadScores(Action<bool> callback);
    }
}
