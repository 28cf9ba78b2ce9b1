/*
 * Loads key-to-text pairs from JSON files under streaming assets into one dictionary and serves
 * lookups from it. ChangeLanguage clears the dictionary and loads the language's base file, then
 * its _fm_exported file, whose entries overwrite matching keys. Only after that does it record the
 * language, so a repeat call for the same language does nothing. Load resets the error flag and
 * drives ChangeLanguage. The constructor fixes the list of selectable languages from the build
 * setting, and the index helpers map between positions in that list and language codes. Each
 * prefixed getter builds a key such as "Search_" + key and falls back to a marker string.
 */
using UnityEngine;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;

/// <summary>
/// One JSON entry; a later entry with the same Key, in the same file or in the exported file,
/// replaces an earlier one in the dictionary.
/// </summary>
[System.Serializable]
public class LocalisationString
{
    public string Key = null;
    public string Value = null;
}

/// <summary>
/// Root object parsed from each file; if Strings is null when read, the .Count access throws inside
/// the try and the load is flagged as an error.
/// </summary>
[System.Serializable]
public class LocalisationData
{
    public List<LocalisationString> Strings = null;
}

public class LocalisationManager : Singleton<LocalisationManager>
{    
    /// <summary>
    /// Holds only the current language's strings; it is cleared on each real language change, so
    /// keys from the previous language never linger.
    /// </summary>
    private Dictionary<string, string> localisedStrings = new Dictionary<string, string>();
    /// <summary>
    /// Starts empty, so the first ChangeLanguage call always loads. It is set after both file loads
    /// even when one of them failed.
    /// </summary>
    private string currentLanguageSelected = string.Empty;

    // This is a constructor on the Singleton class, it's here because the Localisation manager needs to do it.
    LocalisationManager()
    {

        // Chinese builds offer only Chinese; other builds get the production list, which leaves
        // Chinese out. AVAILABLE_LANGUAGES is static but assigned here, so it stays null until the
        // singleton is constructed.
        if (GameSettings.ChineseBuild)
        {
            AVAILABLE_LANGUAGES = new ReadOnlyCollection<string>(ONLY_CHINESE_LIST);
        }
        else
        {
            AVAILABLE_LANGUAGES = new ReadOnlyCollection<string>(AVAILABLE_LANGUAGES_PRODUCTION_LIST);
        }
    }

    /// <summary>
    /// These codes are what the switches below compare against; GetLanguageName maps them to names
    /// used both in file names and in language-string keys.
    /// </summary>
    public const string ENGLISH = "eng"; // SystemLanguage.English <- These languages prefixes need to match the ones on the exported localisation feature
    public const string FRENCH = "fra"; // SystemLanguage.French <-
    public const string PORTUGUESE = "por"; // SystemLanguage.Portuguese <-
    public const string ITALIAN = "ita"; // SystemLanguage.Italian <-
    public const string SPANISH = "esp"; // SystemLanguage.Spanish <-
    public const string DUTCH = "hol"; // SystemLanguage.Dutch <-
    public const string POLISH = "pol"; // SystemLanguage.Polish <-
    public const string RUSSIAN = "rus"; // SystemLanguage.Russian <-
    public const string CHINESE = "chis"; // SystemLanguage.Chinese <-
    public const string KOREAN = "kor"; // SystemLanguage.Korean <-
    public const string TURKISH = "tur"; // SystemLanguage.Turkish <-
    public const string GERMAN = "ger"; // SystemLanguage.German <-

    public const string ENGLISH_NAME = "English"; // <-
    public const string FRENCH_NAME = "French"; // <-
    public const string PORTUGUESE_NAME = "Portuguese"; // <-
    public const string ITALIAN_NAME = "Italian"; // <-
    public const string SPANISH_NAME = "Spanish"; // <-
    public const string DUTCH_NAME = "Dutch"; // <-
    public const string POLISH_NAME = "Polish"; // <-
    public const string RUSSIAN_NAME = "Russian"; // <-
    public const string CHINESE_NAME = "Chinese"; // <-
    public const string KOREAN_NAME = "Korean"; // <-
    public const string TURKISH_NAME = "Turkish"; // <-
    public const string GERMAN_NAME = "German"; // <-

    private static List<string> AVAILABLE_LANGUAGES_LIST = new List<string>()
    {
        ENGLISH,
        FRENCH,
        PORTUGUESE,
        ITALIAN,
        SPANISH,
        DUTCH,
        CHINESE,
        KOREAN,
        TURKISH,
        POLISH,
        RUSSIAN,
        GERMAN
    };

    /// <summary>
    /// The order of this list defines the indexes used by GetLanguageSelectedByIndex and
    /// GetCurrentLanguageIndex. For example, index 0 is ENGLISH and index 6 is KOREAN.
    /// </summary>
    private static List<string> AVAILABLE_LANGUAGES_PRODUCTION_LIST = new List<string>()
    {
        ENGLISH,
        FRENCH,
        PORTUGUESE,
        ITALIAN,
        SPANISH,
        DUTCH,
        KOREAN,
        TURKISH,
        POLISH,
        RUSSIAN,
        GERMAN
    };

    private static List<string> ONLY_CHINESE_LIST = new List<string>()
    {
        CHINESE
    };

    /// <summary>
    /// Read by the index helpers and by GetAvailableLanguagesNamesList; it is null until the
    /// constructor has run.
    /// </summary>
    public static ReadOnlyCollection <string> AVAILABLE_LANGUAGES = null;

    /// <summary>
    /// File names combine these parts: FRENCH gives "french.json" and "french_fm_exported.json"
    /// inside this folder, relative to streaming assets.
    /// </summary>
    public const string LOCALISATION_FOLDER = "localisation";
    public const string LANGUAGE_FILE_TYPE = ".json";
    public const string FM_EXPORTED_FILE_SUFFIX = "_fm_exported";

    /// <summary>
    /// GetString returns this for unknown keys, so a missing translation shows as visible text
    /// instead of null or empty.
    /// </summary>
    private const string MISSING_LOCALISED_STRING = "NO_LOCALISED_TEXT";

    // Constant variables for keys prefix
    private const string ATTRIBUTE_KEY_PREFIX = "Attribute_";
    private const string LANGUAGE_KEY_PREFIX = "Language_";
    private const string HOME_SCREEN_KEY_PREFIX = "HomeScreen_";
    private const string PLAYER_OVERVIEW_KEY_PREFIX = "PlayerOverview_";
    private const string PLAYER_ATTRIBUTES_KEY_PREFIX = "PlayerAttributes_";
    private const string PLAYER_INFO_KEY_PREFIX = "PlayerInfo_";
    private const string PLAYER_HISTORY_KEY_PREFIX = "PlayerHistory_";
    private const string POSITIONS_KEY_PREFIX = "Positions_";
    private const string SETTINGS_KEY_PREFIX = "Settings_";
    private const string SEARCH_KEY_PREFIX = "Search_";
    private const string LOADING_KEY_PREFIX = "Loading_";
    private const string GENERIC_KEY_PREFIX = "Generic_";
    private const string LOCAL_NOTIFICATIONS_KEY_PREFIX = "LocalNotifications_";
    private const string FAVOURITES_KEY_PREFIX = "Favourites_";
    private const string CLUB_PROFESSIONAL_STATUS_KEY_PREFIX = "ClubProfessionalStatus_";
    private const string PLAYER_COMPARISON_KEY_PREFIX = "PlayerComparison_";
    private const string FTUE_KEY_PREFIX = "Ftue_";
    private const string ADVANCED_SEARCH_PREFIX = "AdvancedSearch_";

    /// <summary>
    /// Set by any failed file read and reset only by Load, so a direct ChangeLanguage call leaves
    /// an earlier failure flag in place.
    /// </summary>
    public bool ErrorLoading { get; private set; }

    public IEnumerator Load(string language)
    {
        ErrorLoading = false;

        // Pumps ChangeLanguage's enumerator by hand and re-yields each value, so the caller's
        // coroutine waits through both file loads.
        IEnumerator task = ChangeLanguage(language);
        while (task.MoveNext())
        {
            yield return task.Current;
        }
    }

    public IEnumerator ChangeLanguage(string language)
    {
        // A call for the current language skips everything, including a retry after an earlier
        // failed load.
        if (currentLanguageSelected != language)
        {
            // Clearing first leaves exactly the keys of the two new files afterwards.
            localisedStrings.Clear();

            // LOAD ORIGINAL STRINGS FILE            
            string languageFileName = GetLanguageLocalisationFileName(language);

            // The base file loads first so the exported file can override it.
            IEnumerator task = LoadLocalisationFile(languageFileName);
            while (task.MoveNext())
            {
                yield return task.Current;
            }

            // LOAD FM_EXPORTED STRINGS FILE (WILL OVERWRITE PREVIOUS ONES)
            string languageFmExportedFileName = GetLanguageLocalisationFmExportedFileName(language);

            // Loaded second so its values replace same-key entries from the base file; keys found
            // only in the base file remain.
            task = LoadLocalisationFile(languageFmExportedFileName);
            while (task.MoveNext())
            {
                yield return task.Current;
            }

            currentLanguageSelected = language;
        }
    }

    private IEnumerator LoadLocalisationFile(string fileName)
    {
        // On Android, streaming assets sit inside the packaged app, where File APIs cannot read,
        // hence the WWW branch.
        string filePath = Path.Combine(Application.streamingAssetsPath, fileName);

        string dataAsJson = null;
        // An exception in reading, parsing or copying lands in the catch. Entries copied before
        // the failure stay in the dictionary.
        try
        {
        if (Application.platform == RuntimePlatform.Android)
        {
            WWW www = new WWW(filePath);
            // Spins until the request finishes, so this step blocks the calling frame rather than
            // yielding.
            while (www.isDone == false) { }
            dataAsJson = www.text;
        }
        else
        {
            dataAsJson = File.ReadAllText(filePath);
        }

            LocalisationData loadedData = JsonUtility.FromJson<LocalisationData>(dataAsJson);

            // Uses indexer assignment rather than Add, so a duplicate key keeps the last value
            // instead of throwing; a null Key throws and is caught below.
            for (int i = 0; i < loadedData.Strings.Count; i++)
            {
                LocalisationString item = loadedData.Strings[i];
                localisedStrings[item.Key] = item.Value;
            }

            Debug.Log("[Localisation] Data loaded from " + fileName + ", dictionary contains: " + localisedStrings.Count + " entries");
        }
        catch (System.Exception exception)
        {
            Debug.LogError("[Localisation] Error reading the file " + fileName + " Excepction: " + exception);
            ErrorLoading = true;
            // Ends this enumerator without its final yield; ChangeLanguage's loop simply finishes
            // and moves on to the next file.
            yield break;
        }

        // The file is read and parsed synchronously before this single yield, since C# allows no
        // yield return inside a try block that has a catch.
        yield return null;
    }

    public string GetDeviceLanguage()
    {
        // Chinese builds report Chinese whatever the system language is. Other builds have no
        // Chinese case here, so a Chinese system language falls through to English.
        if (GameSettings.ChineseBuild)
        {
            return CHINESE;
        }

        switch (Application.systemLanguage)
        {
            case SystemLanguage.English:
                {
                    return ENGLISH;
                }       
            case SystemLanguage.French:
                {
                    return FRENCH;
                }       
            case SystemLanguage.Portuguese:
                {
                    return PORTUGUESE;
                }       
            case SystemLanguage.Italian:
                {
                    return ITALIAN;
                }       
            case SystemLanguage.Spanish:
                {
                    return SPANISH;
                }       
            case SystemLanguage.Dutch:
                {
                    return DUTCH;
                }
            case SystemLanguage.Korean:
            {
                    return KOREAN;
            }
            case SystemLanguage.Turkish:
            {
                return TURKISH;
            }
            case SystemLanguage.Polish:
                {
                    return POLISH;
                }
            case SystemLanguage.Russian:
                {
                    return RUSSIAN;
                }
                case SystemLanguage.German:
                    {
                        return GERMAN;
                    }
                // Any system language not listed above maps to English.
                default:
                {
                    return ENGLISH;
                }    
        }
    }

    public string GetLanguageName(string language, bool firstLetterLowerCase)
    {
        // Starts as English so the default branch returns English after logging. For example,
        // ("fra", true) gives "french".
        string returnValue = ENGLISH_NAME;

        switch (language)
        {
            case ENGLISH:
            {
                returnValue = ENGLISH_NAME;
            }
            break;
            case FRENCH:
            {
                returnValue = FRENCH_NAME;
            }
            break;
            case PORTUGUESE:
            {
                returnValue = PORTUGUESE_NAME;
            }
            break;
            case ITALIAN:
            {
                returnValue = ITALIAN_NAME;
            }
            break;
            case SPANISH:
            {
                returnValue = SPANISH_NAME;
            }
            break;
            case DUTCH:
            {
                returnValue = DUTCH_NAME;
            }
            break;
            case POLISH:
            {
                returnValue = POLISH_NAME;
            }
            break;
            case RUSSIAN:
            {
                returnValue = RUSSIAN_NAME;
            }
            break;
            case CHINESE:
            {
                returnValue = CHINESE_NAME;
            }
            break;
            case KOREAN:
            {
                returnValue = KOREAN_NAME;
            }
            break;
            case TURKISH:
            {
                returnValue = TURKISH_NAME;
            }
            break;
            case GERMAN:
            {
                returnValue = GERMAN_NAME;
            }
            break;
            default:
            {
                Debug.LogError("Couldn't find language name! Returning English.");
            }
            break;
        }

        // Lower-cased names build file names; cased names build language-string keys such as
        // "Language_French".
        if (firstLetterLowerCase)
        {
            returnValue = returnValue.ToLower();
        }  

        return returnValue;
    }

    private string GetLanguageLocalisationFileName(string language)
    {
        string languageName = GetLanguageName(language, true);
        string languageFile = languageName + LANGUAGE_FILE_TYPE;

        // For example, GERMAN gives "localisation/german.json", with the separator Path.Combine
        // uses on the platform.
        return Path.Combine(LOCALISATION_FOLDER, languageFile);
    }

    private string GetLanguageLocalisationFmExportedFileName(string language)
    {
        string languageName = GetLanguageName(language, true);
        string languageFmExportedFile = languageName + FM_EXPORTED_FILE_SUFFIX + LANGUAGE_FILE_TYPE;

        return Path.Combine(LOCALISATION_FOLDER, languageFmExportedFile);
    }

    public List<string> GetAvailableLanguagesNamesList()
    {
        List<string> returnValue = new List<string>();

        // Each code becomes a key such as GERMAN to "Language_German". The result follows
        // AVAILABLE_LANGUAGES order, so a list position can be passed back to
        // GetLanguageSelectedByIndex; before any load, every entry is NO_LOCALISED_TEXT.
        foreach(string availableLanguage in AVAILABLE_LANGUAGES)
        {
            string key = GetLanguageName(availableLanguage, false);
            string value = GetLanguageString(key);
            returnValue.Add(value);
        }

        return returnValue;
    }

    public string GetLanguageSelectedByIndex(int index)
    {
        // Only the upper bound is checked; a negative index reaches the collection indexer, which
        // throws.
        if (index < AVAILABLE_LANGUAGES.Count)
        {
            return AVAILABLE_LANGUAGES[index];
        }
        else
        {
            Debug.LogError("Wrong Languages index! Returning English.");
            return ENGLISH;
        }
    }

    public int GetCurrentLanguageIndex()
    {
        // Returns 0 both when nothing is selected and when the language is not in the list, and
        // neither case can be told apart from a real index 0.
        if (string.IsNullOrEmpty(currentLanguageSelected))
        {
            Debug.LogError("There is no current language selected! Returning 0.");
            return 0;
        }

        for (int i = 0; i < AVAILABLE_LANGUAGES.Count; i++)
        {
            if (currentLanguageSelected == AVAILABLE_LANGUAGES[i])
            {
                return i;
            }
        }

        Debug.LogError("We couldn't find the current language selected! Returning 0.");
        return 0;
    }

    public string GetCurrentLanguageSelected()
    {
        return currentLanguageSelected;
    }

    /// <summary>
    /// Gets localised culture information
    /// </summary>
    /// <returns>The culture info</returns>
    public CultureInfo GetCultureInfo()
    {
        CultureInfo cultureInfo;
        // Keyed on the loaded language, not the device language; before any load, the empty string
        // hits the en-GB default.
        switch (currentLanguageSelected)
        {
            case ENGLISH:
                cultureInfo = CultureInfo.CreateSpecificCulture("en-GB");
                break;
            case SPANISH:
                cultureInfo = CultureInfo.CreateSpecificCulture("es-ES");
                break;
            case FRENCH:
                cultureInfo = CultureInfo.CreateSpecificCulture("fr-FR");
                break;
            case PORTUGUESE:
                cultureInfo = CultureInfo.CreateSpecificCulture("pt-PT");
                break;
            case ITALIAN:
                cultureInfo = CultureInfo.CreateSpecificCulture("it-it");
                break;
            case DUTCH:
                cultureInfo = CultureInfo.CreateSpecificCulture("nl");
                break;
            case POLISH:
                cultureInfo = CultureInfo.CreateSpecificCulture("pl");
                break;
            case RUSSIAN:
                cultureInfo = CultureInfo.CreateSpecificCulture("ru");
                break;
            case CHINESE:
                cultureInfo = CultureInfo.CreateSpecificCulture("zh-CN");
                break;
            case KOREAN:
                cultureInfo = CultureInfo.CreateSpecificCulture("ko");
                break;
            case TURKISH:
                    cultureInfo = CultureInfo.CreateSpecificCulture("tr");
                break;
            case GERMAN:
                cultureInfo = CultureInfo.CreateSpecificCulture("de-de");
                break;
            default:
                cultureInfo = CultureInfo.CreateSpecificCulture("en-GB");
                break;
        }
        return cultureInfo;
    }

    public string GetString(string key)
    {
        string returnValue = string.Empty;

        // TryGetValue leaves returnValue null on a miss, so the marker is returned explicitly; a
        // null key makes the dictionary throw.
        if (localisedStrings.TryGetValue(key, out returnValue))
        {
            return returnValue;
        }

        return MISSING_LOCALISED_STRING;
    }

    public string GetAttributeString(string attributeKey)
    {
        // Each prefixed getter only builds the key and shares GetString's fallback. For example,
        // GetAttributeString("Pace") looks up "Attribute_Pace".
        string key = ATTRIBUTE_KEY_PREFIX + attributeKey;
        return GetString(key);
    }

    public string GetLanguageString(string languageKey)
    {
        string key = LANGUAGE_KEY_PREFIX + languageKey;
        return GetString(key);
    }

    public string GetHomeScreenString(string homeScreenKey)
    {
        string key = HOME_SCREEN_KEY_PREFIX + homeScreenKey;
        return GetString(key);
    }

    public string GetPlayerOverviewString(string playerOverviewKey)
    {
        string key = PLAYER_OVERVIEW_KEY_PREFIX + playerOverviewKey;
        return GetString(key);
    }

    public string GetPlayerAttributesString(string playerAttributesKey)
    {
        string key = PLAYER_ATTRIBUTES_KEY_PREFIX + playerAttributesKey;
        return GetString(key);
    }

    public string GetPlayerInfoString(string playerInfoKey)
    {
        string key = PLAYER_INFO_KEY_PREFIX + playerInfoKey;
        return GetString(key);
    }

    public string GetPlayerHistoryString(string playerHistoryKey)
    {
        string key = PLAYER_HISTORY_KEY_PREFIX + playerHistoryKey;
        return GetString(key);
    }

    public string GetPositionsString(string positionsKey)
    {
        string key = POSITIONS_KEY_PREFIX + positionsKey;
        return GetString(key);
    }

    public string GetSettingsString(string settingKey) 
    {
        string key = SETTINGS_KEY_PREFIX + settingKey;
        return GetString(key);
    }

    public string GetSearchString(string searchKey)
    {
        string key = SEARCH_KEY_PREFIX + searchKey;
        return GetString(key);
    }

    public string GetLoadingString(string loadingKey)
    {
        string key = LOADING_KEY_PREFIX + loadingKey;
        return GetString(key);
    }

    public string GetGenericString(string genericKey)
    {
        string key = GENERIC_KEY_PREFIX + genericKey;
        return GetString(key);
    }

    public string GetLocalNotificationsString(string localNotificationsKey)
    {
        string key = LOCAL_NOTIFICATIONS_KEY_PREFIX + localNotificationsKey;
        return GetString(key);
    }

    public string GetFavouritesString(string favouritesKey)
    {
        string key = FAVOURITES_KEY_PREFIX + favouritesKey;
        return GetString(key);
    }

    public string GetClubProfessionalStatusString(string statusKey)
    {
        string key = CLUB_PROFESSIONAL_STATUS_KEY_PREFIX + statusKey;
        return GetString(key);
    }

    public string GetPlayerComparisonString(string comparisonKey)
    {
        string key = PLAYER_COMPARISON_KEY_PREFIX + comparisonKey;
        return GetString(key);
    }

    public string GetFtueString(string ftueKey)
    {
        string key = FTUE_KEY_PREFIX + ftueKey;
        return GetString(key);
    }

    public string GetAdvancedSearchString(string advSearchKey)
    {
        string key = ADVANCED_SEARCH_PREFIX + advSearchKey;
        return GetString(key);
    }
}
