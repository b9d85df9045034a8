using UnityEngine;

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// The collection a leaderboard or score page belongs to.
    /// </summary>
    public enum LeaderboardCollection
    {
        /// <summary>
        /// Leaderboard shows all scores.
        /// </summary>
        Public = 1,

        /// <summary>
        /// Leaderboard is restricted to just the players social circles.
        /// </summary>
        Social = 2
    }

    /// <summary>
    /// The timespan or time filter used to request a set of scores.
    /// </summary>
    public enum LeaderboardTimeSpan
    {
        /// <summary>
        /// Scores for last day.
        /// </summary>
        Daily = 1,

        /// <summary>
        /// Scores for last week.
        /// </summary>
        Weekly = 2,

        /// <summary>
        /// Scores for all time.
        /// </summary>
        AllTime = 3
    }

    /// <summary>
    /// Where to start selecting a page of scores.
    /// </summary>
    public enum LeaderboardStart
    {
        /// <summary>
        /// The first page should contain the top scores.
        /// </summary>
        TopScores = 1,

        /// <summary>
        ///  The first page should start with the player's score.
        /// </summary>
        PlayerCentered = 2
    }
}
