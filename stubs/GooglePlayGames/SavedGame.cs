// Stand-in for the Google Play Games plugin's saved-games API: one file per saved game under persistentDataPath/cloud.
using System;
using System.IO;
using UnityEngine;

namespace GooglePlayGames.BasicApi.SavedGame
{
    public enum SavedGameRequestStatus
    {
        Success = 1,
        TimeoutError = -1,
        InternalError = -2,
        AuthenticationError = -3,
        BadInputError = -4
    }

    public enum ConflictResolutionStrategy
    {
        UseLongestPlaytime,
        UseOriginal,
        UseUnmerged
    }

    public interface ISavedGameMetadata
    {
        bool IsOpen { get; }
        string Filename { get; }
        string Description { get; }
        TimeSpan TotalTimePlayed { get; }
        DateTime LastModifiedTimestamp { get; }
    }

    public struct SavedGameMetadataUpdate
    {
        private string description;
        private TimeSpan? playedTime;

        public string UpdatedDescription { get { return description; } }
        public TimeSpan? UpdatedPlayedTime { get { return playedTime; } }

        public struct Builder
        {
            private string description;
            private TimeSpan? playedTime;

            public Builder WithUpdatedDescription(string description)
            {
                this.description = description;
                return this;
            }

            public Builder WithUpdatedPlayedTime(TimeSpan newPlayedTime)
            {
                this.playedTime = newPlayedTime;
                return this;
            }

            // No cover image is kept here.
            public Builder WithUpdatedPngCoverImage(byte[] newPngCoverImage)
            {
                return this;
            }

            public SavedGameMetadataUpdate Build()
            {
                SavedGameMetadataUpdate update = new SavedGameMetadataUpdate();
                update.description = description;
                update.playedTime = playedTime;
                return update;
            }
        }
    }

    public interface ISavedGameClient
    {
        void OpenWithAutomaticConflictResolution(string filename, DataSource source,
            ConflictResolutionStrategy resolutionStrategy,
            Action<SavedGameRequestStatus, ISavedGameMetadata> completedCallback);

        void ReadBinaryData(ISavedGameMetadata metadata,
            Action<SavedGameRequestStatus, byte[]> completedCallback);

        void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata,
            byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> completedCallback);
    }

    internal class FileSavedGameMetadata : ISavedGameMetadata
    {
        public bool IsOpen { get; set; }
        public string Filename { get; set; }
        public string Description { get; set; }
        public TimeSpan TotalTimePlayed { get; set; }
        public DateTime LastModifiedTimestamp { get; set; }
    }

    // Answers at once, on the caller's thread.
    internal class FileSavedGameClient : ISavedGameClient
    {
        private static string folder()
        {
            return Path.Combine(Application.persistentDataPath, "cloud");
        }

        private static string fileOf(string filename)
        {
            foreach (char c in Path.GetInvalidFileNameChars()) {
                filename = filename.Replace(c, '_');
            }
            return Path.Combine(folder(), filename);
        }

        public void OpenWithAutomaticConflictResolution(string filename, DataSource source,
            ConflictResolutionStrategy resolutionStrategy,
            Action<SavedGameRequestStatus, ISavedGameMetadata> completedCallback)
        {
            if (string.IsNullOrEmpty(filename)) {
                completedCallback(SavedGameRequestStatus.BadInputError, null);
                return;
            }
            FileSavedGameMetadata metadata = new FileSavedGameMetadata();
            metadata.IsOpen = true;
            metadata.Filename = filename;
            string path = fileOf(filename);
            if (File.Exists(path)) {
                metadata.LastModifiedTimestamp = File.GetLastWriteTime(path);
            }
            completedCallback(SavedGameRequestStatus.Success, metadata);
        }

        // A saved game never written reads as no bytes.
        public void ReadBinaryData(ISavedGameMetadata metadata,
            Action<SavedGameRequestStatus, byte[]> completedCallback)
        {
            if (metadata == null || !metadata.IsOpen) {
                completedCallback(SavedGameRequestStatus.BadInputError, null);
                return;
            }
            string path = fileOf(metadata.Filename);
            byte[] data = File.Exists(path) ? File.ReadAllBytes(path) : new byte[0];
            completedCallback(SavedGameRequestStatus.Success, data);
        }

        // Writes the bytes; the metadata handed back is closed.
        public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata,
            byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> completedCallback)
        {
            if (metadata == null || !metadata.IsOpen || updatedBinaryData == null) {
                completedCallback(SavedGameRequestStatus.BadInputError, null);
                return;
            }
            Directory.CreateDirectory(folder());
            File.WriteAllBytes(fileOf(metadata.Filename), updatedBinaryData);
            FileSavedGameMetadata saved = new FileSavedGameMetadata();
            saved.IsOpen = false;
            saved.Filename = metadata.Filename;
            saved.Description = updateForMetadata.UpdatedDescription ?? metadata.Description;
            saved.TotalTimePlayed = updateForMetadata.UpdatedPlayedTime ?? metadata.TotalTimePlayed;
            saved.LastModifiedTimestamp = DateTime.Now;
            completedCallback(SavedGameRequestStatus.Success, saved);
        }
    }
}
