// Stand-in for Google Play Games sign-in (GooglePlayGames, GooglePlayGames.BasicApi): the device's
// Google account signs in and gets an id token naming it.
using System;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public sealed class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        static PlayGamesClientConfiguration configuration;
        bool signedIn;

        public static PlayGamesPlatform Instance { get; private set; } = new PlayGamesPlatform();
        public static bool DebugLogEnabled { get; set; }
        /// <summary>Host side: the Google account on this device; null when the player cancels the sign-in.</summary>
        public static string DeviceAccount = "player@gmail.com";

        public static void InitializeInstance(PlayGamesClientConfiguration config) { configuration = config; }

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public static void Reset()
        {
            Instance = new PlayGamesPlatform();
            configuration = null;
            DeviceAccount = "player@gmail.com";
        }

        public ILocalUser localUser { get { return this; } }
        public bool authenticated { get { return signedIn; } }

        /// <summary>
        /// Calls back before returning; the real platform signs in asynchronously and calls back
        /// later.
        /// </summary>
        public void Authenticate(Action<bool> callback)
        {
            signedIn = configuration != null && DeviceAccount != null;
            callback(signedIn);
        }

        public string GetIdToken()
        {
            return signedIn && configuration.idToken ? "google-id-token:" + DeviceAccount : null;
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public sealed class PlayGamesClientConfiguration
    {
        internal bool idToken;

        public sealed class Builder
        {
            readonly PlayGamesClientConfiguration config = new PlayGamesClientConfiguration();
            /// <summary>
            /// The argument is ignored and nothing is requested here; the real builder asks for a
            /// server auth code.
            /// </summary>
            public Builder RequestServerAuthCode(bool forceRefresh) { return this; }
            public Builder RequestIdToken() { config.idToken = true; return this; }
            public PlayGamesClientConfiguration Build() { return config; }
        }
    }
}
