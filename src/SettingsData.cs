/*
 * Serializable settings record holding a single flag for the Chinese build.
 */
using System;

[Serializable]
public class SettingsData
{
    public bool ChineseBuild;
}
