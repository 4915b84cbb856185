// Stand-in for the Google Play Games plugin's saved-games API: one file per saved game under persistentDataPath/cloud.
using System;
using System.IO;
using UnityEngine;

namespace GooglePlayGames.BasicApi.SavedGame
{
    public enum SavedGameRequestStatus
    {
        Success = 1,
        BadInputError = -4
    }

    public enum ConflictResolutionStrategy
    {
        UseLongestPlaytime
    }

    public interface ISavedGameMetadata
    {
        bool IsOpen { get; }
        string Filename { get; }
    }

    // Nothing of the metadata is kept here, so an update carries no change.
    public struct SavedGameMetadataUpdate
    {
        public struct Builder
        {
            public SavedGameMetadataUpdate Build()
            {
                return new SavedGameMetadataUpdate();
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
            completedCallback(SavedGameRequestStatus.Success, saved);
        }
    }
}
