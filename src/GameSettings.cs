using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Reads the settings that ship with the app, StreamingAssets/settings.json in SettingsData's
/// shape. If the file can't be read, the defaults stay (not a Chinese build).
/// </summary>
public class GameSettings : MonoBehaviour
{
    public static bool ChineseBuild
    {
        get; private set;
    }

    public void Init()
    {
        string filePath = Path.Combine(Application.streamingAssetsPath, "settings.json");
        try
        {
            SettingsData settingsData = JsonUtility.FromJson<SettingsData>(File.ReadAllText(filePath));
            ChineseBuild = settingsData.ChineseBuild;
        }
        catch (Exception exception)
        {
            Debug.LogError("[GameSettings] Error reading the file " + filePath + " Exception: " + exception);
        }
    }
}
