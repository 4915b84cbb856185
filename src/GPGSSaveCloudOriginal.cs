using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;

/// <summary>
/// Cloud backup of the whole PlayerProgress in one Google Play saved game, written as the same
/// bytes SaveLoad writes to disk. Both calls answer through their callback, once.
/// </summary>
public class GPGSSaveCloudOriginal
{
    public static readonly string SAVED_GAME_NAME = "PlayerProgress";

    /// <summary>
    /// onSaved(true) once the progress is written to the cloud; false when the user is not signed
    /// in or the service refuses.
    /// </summary>
    public void SaveGame(ILocalUser user, PlayerProgress progress, Action<bool> onSaved)
    {
        if (user == null || !user.authenticated || progress == null)
        {
            onSaved(false);
            return;
        }

        openSavedGame((SavedGameRequestStatus status, ISavedGameMetadata metadata) => {
            if (status != SavedGameRequestStatus.Success)
            {
                onSaved(false);
                return;
            }

            // Stamped so the copy in the cloud tells when it was made.
            progress.saveDateTime = DateTime.Now;
            byte[] data = toBytes(progress);

            SavedGameMetadataUpdate update = new SavedGameMetadataUpdate.Builder().Build();

            PlayGamesPlatform.Instance.SavedGame.CommitUpdate(metadata, update, data, (SavedGameRequestStatus commitStatus, ISavedGameMetadata savedMetadata) => {
                onSaved(commitStatus == SavedGameRequestStatus.Success);
            });
        });
    }

    /// <summary>
    /// onLoaded gets the progress kept in the cloud, or null when the user is not signed in, there
    /// is no backup yet, or it cannot be read. Nothing is applied here; the caller decides.
    /// </summary>
    public void LoadSavedGame(ILocalUser user, Action<PlayerProgress> onLoaded)
    {
        if (user == null || !user.authenticated)
        {
            onLoaded(null);
            return;
        }

        openSavedGame((SavedGameRequestStatus status, ISavedGameMetadata metadata) => {
            if (status != SavedGameRequestStatus.Success)
            {
                onLoaded(null);
                return;
            }

            PlayGamesPlatform.Instance.SavedGame.ReadBinaryData(metadata, (SavedGameRequestStatus readStatus, byte[] data) => {
                if (readStatus != SavedGameRequestStatus.Success || data == null || data.Length == 0)
                {
                    onLoaded(null);
                    return;
                }
                onLoaded(fromBytes(data));
            });
        });
    }

    private void openSavedGame(Action<SavedGameRequestStatus, ISavedGameMetadata> onOpened)
    {
        PlayGamesPlatform.Instance.SavedGame.OpenWithAutomaticConflictResolution(
            SAVED_GAME_NAME,
            DataSource.ReadCacheOrNetwork,
            ConflictResolutionStrategy.UseLongestPlaytime,
            onOpened);
    }

    private static byte[] toBytes(PlayerProgress progress)
    {
        BinaryFormatter bf = new BinaryFormatter();
        using (MemoryStream stream = new MemoryStream())
        {
            bf.Serialize(stream, progress);
            return stream.ToArray();
        }
    }

    /// <summary>
    /// Bytes that are not a PlayerProgress give null.
    /// </summary>
    private static PlayerProgress fromBytes(byte[] data)
    {
        try
        {
            BinaryFormatter bf = new BinaryFormatter();
            using (MemoryStream stream = new MemoryStream(data))
            {
                return bf.Deserialize(stream) as PlayerProgress;
            }
        }
        catch (Exception e)
        {
            Debug.Log("Cloud save unreadable: " + e.Message);
            return null;
        }
    }
}
