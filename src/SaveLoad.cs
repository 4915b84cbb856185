using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

/// <summary>
/// Writes and reads PlayerProgress.currentPlayerProgress to one file under
/// Application.persistentDataPath. With TamagoConstant.ENABLE_SAVE_GAME off nothing touches the
/// file and the progress lives in memory only.
/// </summary>
public static class SaveLoad
{
    private static readonly string FILE_NAME = "savedGames.gd";

    private static string getFilePath()
    {
        return Path.Combine(Application.persistentDataPath, FILE_NAME);
    }

    /// <summary>
    /// Stamps saveDateTime, then writes the whole progress.
    /// </summary>
    public static void Save()
    {
        if (!TamagoConstant.ENABLE_SAVE_GAME)
        {
            return;
        }

        PlayerProgress.currentPlayerProgress.saveDateTime = DateTime.Now;

        Directory.CreateDirectory(Application.persistentDataPath);
        BinaryFormatter bf = new BinaryFormatter();
        using (FileStream file = File.Create(getFilePath()))
        {
            bf.Serialize(file, PlayerProgress.currentPlayerProgress);
        }
    }

    /// <summary>
    /// Replaces currentPlayerProgress with the saved one; with no save file it becomes a new
    /// progress. With saving off, the progress in memory is kept (a new one if there is none).
    /// </summary>
    public static void Load()
    {
        if (!TamagoConstant.ENABLE_SAVE_GAME)
        {
            if (PlayerProgress.currentPlayerProgress == null)
            {
                PlayerProgress.currentPlayerProgress = new PlayerProgress();
            }
            return;
        }

        if (File.Exists(getFilePath()))
        {
            BinaryFormatter bf = new BinaryFormatter();
            using (FileStream file = File.Open(getFilePath(), FileMode.Open))
            {
                PlayerProgress.currentPlayerProgress = (PlayerProgress)bf.Deserialize(file);
            }
        }
        else
        {
            PlayerProgress.currentPlayerProgress = new PlayerProgress();
        }
    }
}
