/*
 * Connects the game to Google Play Games through one MonoBehaviour that lasts across scenes. Start
 * activates the platform and signs the player in. The public methods pass achievement progress,
 * scores and requests for the two built-in screens to PlayGamesPlatform.Instance. Leaderboard
 * calls read the board id from the GooglePlayService field, which holds all the ids as editable
 * defaults. Every result callback discards its success flag, so callers learn nothing of the
 * outcome.
 */
using System;
using UnityEngine;
using GooglePlayGames;

namespace Plugin
{
    public class GameServiceController : MonoBehaviour
    {
        private static GameServiceController _instance;

        public static GameServiceController instance
        {
            get
            {
                // When Awake has not yet run, the getter searches the loaded scene for a
                // controller and marks the one it finds to survive scene loads, just as Awake
                // would.
                if (_instance == null)
                {
                    _instance = GameObject.FindObjectOfType<GameServiceController>();
                    DontDestroyOnLoad(_instance.gameObject);
                }
                return _instance;
            }
        }

        /// <summary>
        /// Because the class is Serializable, Unity shows these ids on the component, and values
        /// entered in the Inspector replace the defaults below; only leaderboardID is read by the
        /// controller.
        /// </summary>
        public GooglePlayService googlePlayService = new GooglePlayService();

        void Awake()
        {
            // The first instance survives scene loads; a later copy destroys its own GameObject.
            if (_instance == null)
            {
                _instance = this;
                DontDestroyOnLoad(this);
            }
            else
            {
                if (this != _instance)
                    Destroy(this.gameObject);
            }
        }

        void Start()
        {
            PlayGamesPlatform.Activate();
            PlayGamesPlatform.Instance.Authenticate((bool success) => { });
        }

        public void ReportAchievement(string id, double progress)
        {
            PlayGamesPlatform.Instance.ReportProgress(id, progress, (bool success) => { });
        }

        public void ReportScore(int score)
        {
            // The int score widens to the long that ReportScore takes, and it is always posted to
            // the single configured leaderboard.
            PlayGamesPlatform.Instance.ReportScore(score, googlePlayService.leaderboardID, (bool success) => { });
        }

        public void ShowAchievement()
        {
            PlayGamesPlatform.Instance.ShowAchievementsUI();
        }

        public void ShowLeaderboard()
        {
            PlayGamesPlatform.Instance.ShowLeaderboardUI(googlePlayService.leaderboardID);
        }
    }

    [Serializable]
    public class GooglePlayService
    {
        public string achievement1ID = "achievement_01";
        public string achievement2ID = "achievement_02";
        public string achievement3ID = "achievement_03";
        public string achievement4ID = "achievement_04";
        public string achievement5ID = "achievement_05";
        public string achievement6ID = "achievement_06";
        public string achievement7ID = "achievement_07";
        public string achievement8ID = "achievement_08";
        public string achievement9ID = "achievement_09";
        public string achievement10ID = "achievement_10";
        public string leaderboardID = "leaderboard_01";
    }
}
