using GooglePlayGames.BasicApi.Multiplayer;
using GooglePlayGames.BasicApi;
using UnityEngine;

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// The callback to invoke when a real-time invitation is received.
    /// </summary>
    /// <param name="invitation">Invitation.</param>
    /// <param name="shouldAutoAccept">If set to <c>true</c> should automatically accept the
    /// offer to play.</param>
    public delegate void InvitationReceivedDelegate(Invitation invitation, 
                                                    bool shouldAutoAccept);
}
