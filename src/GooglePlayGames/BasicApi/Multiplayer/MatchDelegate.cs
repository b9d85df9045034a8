namespace GooglePlayGames.BasicApi.Multiplayer
{
    /// <summary>
    /// A callback to invoke when a match has been updated.
    /// </summary>
    /// <param name="match">A live informational representation of the match.</param>
    /// <param name="shouldAutoLaunch">
    /// If set to <c>true</c> the platform has performed an action which should result in the match
    /// auto-starting.
    /// </param>
    public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}
