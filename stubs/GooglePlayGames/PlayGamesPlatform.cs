// Stand-in for the Google Play Games plug-in: a sign-in service. Sign-in answers success for a
// local player unless a test sets SignInFails; achievements, scores and boards are printed;
// saved games are files in the working directory.
using System;
using System.IO;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        /// <summary>Set only by tests: every sign-in then fails.</summary>
        public static bool SignInFails;

        static PlayGamesPlatform instance;
        bool signedIn;

        PlayGamesPlatform(PlayGamesClientConfiguration configuration) { SavedGame = configuration.savedGames ? new SavedGameClient(this) : null; }

        public static PlayGamesPlatform Instance { get { return instance ?? (instance = new PlayGamesPlatform(new PlayGamesClientConfiguration())); } }
        public static void InitializeInstance(PlayGamesClientConfiguration configuration) { instance = new PlayGamesPlatform(configuration); }
        public static PlayGamesPlatform Activate() { Social.Active = Instance; return Instance; }

        public ILocalUser localUser { get { return this; } }
        public bool authenticated { get { return signedIn; } }
        public ISavedGameClient SavedGame { get; }

        public void Authenticate(Action<bool> callback) { Authenticate(callback, false); }
        public void Authenticate(Action<bool> callback, bool silent)
        {
            signedIn = !SignInFails;
            Debug.Log("PlayGames: sign-in " + (signedIn ? "succeeded" : "failed") + (silent ? " (silent)" : ""));
            callback(signedIn);
        }
        public void SignOut() { signedIn = false; Debug.Log("PlayGames: signed out"); }

        public void IncrementAchievement(string achievementID, int steps, Action<bool> callback)
        {
            Debug.Log("PlayGames: achievement " + achievementID + " +" + steps);
            callback(signedIn);
        }
        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Debug.Log("PlayGames: achievement " + achievementID + " " + progress + "%");
            callback(signedIn);
        }
        public void ReportScore(long score, string board, Action<bool> callback)
        {
            Debug.Log("PlayGames: score " + score + " on " + board);
            callback(signedIn);
        }
        public void ShowAchievementsUI() { Debug.Log("PlayGames: achievements shown"); }
        public void ShowLeaderboardUI(string leaderboardId) { Debug.Log("PlayGames: leaderboard " + leaderboardId + " shown"); }

        class SavedGameClient : ISavedGameClient
        {
            readonly PlayGamesPlatform platform;
            public SavedGameClient(PlayGamesPlatform platform) { this.platform = platform; }

            public void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy,
                Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
            {
                // The data source and conflict strategy are ignored in this stub, which keeps one
                // copy of each save; the plug-in uses them to choose where to read and how to
                // reconcile copies.
                if (!platform.signedIn) callback(SavedGameRequestStatus.AuthenticationError, null);
                else callback(SavedGameRequestStatus.Success, new Metadata { Filename = filename });
            }

            public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData,
                Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
            {
                // The metadata update is not applied in this stub, so a description or played time
                // set through it is lost; the plug-in stores it with the data.
                File.WriteAllBytes(Path(metadata), updatedBinaryData);
                Debug.Log("PlayGames: saved game " + metadata.Filename + " written");
                callback(SavedGameRequestStatus.Success, metadata);
            }

            public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback)
            {
                completedCallback(SavedGameRequestStatus.Success, File.Exists(Path(metadata)) ? File.ReadAllBytes(Path(metadata)) : new byte[0]);
            }

            static string Path(ISavedGameMetadata metadata) { return "SavedGame_" + metadata.Filename + ".dat"; }
        }

        class Metadata : ISavedGameMetadata { public string Filename { get; set; } }
    }
}

namespace GooglePlayGames.BasicApi
{
    public enum DataSource { ReadCacheOrNetwork, ReadNetworkOnly }
    public enum ConflictResolutionStrategy { UseLongestPlaytime, UseOriginal, UseUnmerged }

    public struct PlayGamesClientConfiguration
    {
        internal bool savedGames;

        public class Builder
        {
            bool savedGames;
            public Builder EnableSavedGames() { savedGames = true; return this; }
            public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration { savedGames = savedGames }; }
        }
    }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
    using System;

    /// <summary>
    /// This stub has only two of the plug-in's status values, so timeouts and internal or bad-input
    /// errors never reach a callback here.
    /// </summary>
    public enum SavedGameRequestStatus { Success = 1, AuthenticationError = -3 }

    public interface ISavedGameMetadata { string Filename { get; } }

    public struct SavedGameMetadataUpdate
    {
        public class Builder
        {
            public SavedGameMetadataUpdate Build() { return new SavedGameMetadataUpdate(); }
        }
    }

    public interface ISavedGameClient
    {
        void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
        void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
        void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback);
    }
}
