// Stand-in for Google Play Games, a sign-in service that cannot be had here: it signs in a local
// player and prints each report instead of sending it.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        public static bool DebugLogEnabled;

        public ILocalUser localUser => this;

        public static void Activate()
        {
            Social.Active = new PlayGamesPlatform();
        }

        public void Authenticate(Action<bool> callback) => callback(true);

        public void ReportProgress(string id, double progress, Action<bool> callback) => Report("progress " + id + " " + progress, callback);

        public void ReportScore(long score, string board, Action<bool> callback) => Report("score " + board + " " + score, callback);

        public void IncrementAchievement(string id, int steps, Action<bool> callback) => Report("increment " + id + " " + steps, callback);

        void Report(string line, Action<bool> callback)
        {
            Debug.Log("Play Games: " + line);
            callback(true);
        }
    }
}
