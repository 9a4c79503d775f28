using System;
using GooglePlayGames.BasicApi;
using GooglePlayGames.Native;
using GooglePlayGames.Native.PInvoke;
using UnityEngine;
using InvalidArgumentException = System.ArgumentException;

namespace GooglePlayGames
{
    /// <summary>
    /// Each platform supplies one implementation, so shared code reaches tokens, configuration and
    /// stats only through this interface. GetPlayerStats takes a native api client pointer and
    /// returns nothing. Stats arrive through the callback with a CommonStatusCodes value, so check
    /// that status before reading the stats.
    /// </summary>
    internal interface IClientImpl {
      /// <summary>
      /// GetAccessToken blocks until the server answers. Calling it on the main thread stalls frame
      /// updates until then.
      /// </summary>
      TokenClient CreateTokenClient(bool reset);

        /// <summary>
        /// Creates the platform configuration for the native implementation. The current implementation
        /// does not export enough functionality to use in C#, so this returns an internal
        /// implementation.
        /// </summary>
        /// <returns>The platform configuration.</returns>
        GooglePlayGames.Native.PInvoke.PlatformConfiguration CreatePlatformConfiguration();

      /// <summary>
      /// Get the stats for the local player.
      /// </summary>
      /// <returns><c>true</c>, if the stats are available, <c>false</c> otherwise.</returns>
      /// <param name="callback">Callback.</param>
      void GetPlayerStats(System.IntPtr apiClient,
                          System.Action<CommonStatusCodes, PlayGamesLocalUser.PlayerStats> callback);
    }


    /// <summary>
    /// Provides abstraction for all significant platform-specific implementation details.
    /// All platforms except Android are configured as no-ops.
    /// </summary>
    internal interface TokenClient
    {
        /// <summary>
        /// Returns the email for this user, or null if not available.
        /// </summary>
        /// <returns>The email.</returns>
        string GetEmail();

        /// <summary>
        /// Note: Only valid following successful sign-in.
        /// Returns the AccessToken for this signed-in user.
        /// This utilizes the GoogleAuthUtil to retreive said token. This method
        /// will block until a response is received from the server.
        /// If the error code was RecoverableAuthException.RESOLUTION_REQUIRED then
        /// the app will need to provide the UI to start the consent pages.
        /// </summary>
        /// <returns>The access token.</returns>
        string GetAccessToken();

        /// <summary>
        /// Gets the server auth code necessary for offline access.
        /// </summary>
        /// <returns>The authorization code.</returns>
        /// <param name="serverClientId">Server client identifier.</param>
        string GetAuthorizationCode(string serverClientId);

        /// <summary>
        /// Gets the id token for the given client for OpenID Connection.
        /// </summary>
        /// <returns>The identifier token.</returns>
        /// <param name="serverClientId">Server client identifier.</param>
        string GetIdToken(string serverClientId);

        /// <summary>
        /// Sets the rationale to be displayed when scopes are requested. This is
        /// not valid except for the Android version of the Token client.
        /// </summary>
        /// <returns>The rationale.</returns>
        /// <param name="rationale">Rationale.</param>
        void SetRationale(string rationale);
    }
}
