using System;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;
using GooglePlayGames.Native.PInvoke;

namespace GooglePlayGames
{
    /// <summary>
    /// An interface for fetching the various objects used by the native client.  This interface 
    /// allows mocking out fetching native objects so that classes which depend on GPG/IOS C++ code 
    /// can be injected and unit tested independently of having an actual bridge to native code.
    /// </summary>
    internal interface IClientImpl
    {
        /// <summary>
        /// Supplies the native platform configuration. A mock implementer can return one without
        /// any native code.
        /// </summary>
        PlatformConfiguration CreatePlatformConfiguration();

        // IMPORTANT:
        // The following functions are all part of the factory design pattern.  The implementers of 
        // this interface are to act as a factory which produces the utilities used by the NativeClient
        // interface utilities.  This allows the NativeClient utilities to avoid C++ entirely during unit
        // tests if the implementor of IClientImpl is, for instance, a mock implementation which checks
        // that a some set of expectations are met by the calling code.

        TokenClient CreateTokenClient(String playerId, bool reset);

        /// <summary>
        /// This call is asynchronous. The status code and player stats arrive through the callback,
        /// not a return value. apiClientPtr is a raw native pointer passed as IntPtr.
        /// </summary>
        void GetPlayerStats(System.IntPtr apiClientPtr,
            Action<CommonStatusCodes, PlayerStats> callback);

    }
}
