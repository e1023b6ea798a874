// Stand-in for the Google Play Games sign-in service. There is no account server here: a user is
// signed in only when the environment variable PLAY_GAMES_USER names one.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        static readonly PlayGamesPlatform instance = new PlayGamesPlatform();
        readonly LocalUser user = new LocalUser();

        /// <summary>Makes this platform the one Social calls go to.</summary>
        public static PlayGamesPlatform Activate()
        {
            Social.Active = instance;
            return instance;
        }

        public ILocalUser localUser => user;

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Console.WriteLine("Achievement: " + achievementID + " " + progress);
            callback(true);
        }

        public void ShowAchievementsUI() => Console.WriteLine("Achievements UI");

        /// <summary>No avatar server.</summary>
        public string GetUserImageUrl() => "";

        class LocalUser : ILocalUser
        {
            public string userName { get; private set; } = "";
            public bool authenticated { get; private set; }

            public void Authenticate(Action<bool> callback)
            {
                userName = Environment.GetEnvironmentVariable("PLAY_GAMES_USER") ?? "";
                authenticated = userName != "";
                callback(authenticated);
            }
        }
    }
}
