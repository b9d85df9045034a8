using System;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames
{
    /// <summary>
    /// Interface for reporting achievement progress.
    /// </summary>
    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
