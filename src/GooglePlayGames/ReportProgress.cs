using System;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;
using GooglePlayGames.Native.Cwrapper;
using GooglePlayGames.OurUtils;
using Types = GooglePlayGames.Native.Cwrapper.Types;

namespace GooglePlayGames
{
    /// <summary>
    /// Interface for reporting achievement progress.
    /// </summary>
    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
