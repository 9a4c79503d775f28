// Stand-in for the Google Play Games plug-in (sign-in, achievements, leaderboard): sign-in answers yes; every call is kept.
using System;
using System.Collections.Generic;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        // Stand-in only: what was asked of the service, for the host to print.
        public static List<string> kept = new List<string>();

        private static PlayGamesPlatform instance;

        public static PlayGamesPlatform Instance
        {
            get { return instance ?? (instance = new PlayGamesPlatform()); }
        }

        public static PlayGamesPlatform Activate()
        {
            return Instance;
        }

        /// <summary>
        /// This stub signs in at once, records a line and always calls back true, unlike the real
        /// plug-in, which goes through Google's sign-in flow and can call back false.
        /// </summary>
        public void Authenticate(Action<bool> callback)
        {
            kept.Add("signed in");
            callback(true);
        }

        public void ReportProgress(string id, double progress, Action<bool> callback)
        {
            kept.Add("achievement " + id + " " + progress);
            callback(true);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            kept.Add("score " + score + " " + board);
            callback(true);
        }

        public void ShowAchievementsUI()
        {
            kept.Add("achievements UI");
        }

        public void ShowLeaderboardUI(string board)
        {
            kept.Add("leaderboard UI " + board);
        }
    }

    public class PlayGamesLocalUser
    {
        public class PlayerStats
        {
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public enum CommonStatusCodes
    {
    }
}

namespace GooglePlayGames.Native.PInvoke
{
    public class PlatformConfiguration
    {
    }
}
