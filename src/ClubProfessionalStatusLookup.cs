/*
 * Turns a numeric club professional status code into display text through the localisation
 * manager. Codes 1 to 3 and 20 each map to one localised word. Codes 4 to 19, 21 and 22 join a
 * localised "Youth" or "Institute" prefix to a localised age band with a single space. Any other
 * code logs an error and returns an empty string, so callers get no text rather than an exception.
 */
using UnityEngine;

public static class ClubProfessionalStatusLookup
{
    /// <summary>
    /// Codes 1 to 3 are the senior statuses, and each has a single localisation key.
    /// </summary>
    private const int PROFESSIONAL = 1;
    private const int SEMI_PROFESSIONAL = 2;
    private const int AMATEUR = 3;

    /// <summary>
    /// Codes 4 to 11 are the youth bands, running from U25 down to U16. U22 is not among them; it
    /// was given code 21.
    /// </summary>
    private const int YOUTH_U25 = 4;
    private const int YOUTH_U23 = 5;
    private const int YOUTH_U21 = 6;
    private const int YOUTH_U20 = 7;
    private const int YOUTH_U19 = 8;
    private const int YOUTH_U18 = 9;
    private const int YOUTH_U17 = 10;
    private const int YOUTH_U16 = 11;

    /// <summary>
    /// Codes 12 to 19 mirror the youth bands for institutes, so each institute code is its youth
    /// counterpart plus 8 (for example, 6 for Youth U21 and 14 for Institute U21).
    /// </summary>
    private const int INSTITUTE_U25 = 12;
    private const int INSTITUTE_U23 = 13;
    private const int INSTITUTE_U21 = 14;
    private const int INSTITUTE_U20 = 15;
    private const int INSTITUTE_U19 = 16;
    private const int INSTITUTE_U18 = 17;
    private const int INSTITUTE_U17 = 18;
    private const int INSTITUTE_U16 = 19;

    /// <summary>
    /// Code 20 comes after both age-band blocks, so codes do not run in age order. A range check
    /// such as "4 to 19 is youth or institute" would miss both 20 and the U22 codes 21 and 22.
    /// </summary>
    private const int ALWAYS_AMATEUR = 20;

    /// <summary>
    /// The U22 bands sit at 21 and 22, outside the blocks above. The switch below places their
    /// cases among the other ages by label, not by number.
    /// </summary>
    private const int YOUTH_U22 = 21;
    private const int INSTITUTE_U22 = 22;

    /// <summary>
    /// Each call looks the strings up again through the singleton, so the result follows the
    /// current language. For example, 14 gives the localised "Institute" text, then a space, then
    /// the localised "U21" text.
    /// </summary>
    public static string GetLocalisedString(int clubProfessionalStatus)
    {
        switch (clubProfessionalStatus)
        {
            case PROFESSIONAL:
                return Singleton<LocalisationManager>.Instance.GetClubProfessionalStatusString("Professional");
            case SEMI_PROFESSIONAL:
                return Singleton<LocalisationManager>.Instance.GetClubProfessionalStatusString("SemiProfessional");
            case AMATEUR:
                return Singleton<LocalisationManager>.Instance.GetClubProfessionalStatusString("Amateur");
            case ALWAYS_AMATEUR:
                return Singleton<LocalisationManager>.Instance.GetClubProfessionalStatusString("AlwaysAmateur");

            // Age-band cases make two lookups, one for the group word and one for the band, and
            // join them with a space. The word order is fixed here and does not come from the
            // localisation.
            case YOUTH_U25:
                return $"{Singleton<LocalisationManager>.Instance.GetClubProfessionalStatusString("Youth")} {Singleton<LocalisationManager>.Instance.GetClubProfessionalStatusString("U25")}";
            case YOUTH_U23:
                return $"{Singleton<LocalisationManager>.Instance.GetClubProfessionalStatusString("Youth")} {Singleton<LocalisationManager>.Instance.GetClubProfessionalStatusString("U23")}";
            case YOUTH_U22:
                return $"{Singleton<LocalisationManager>.Instance.GetClubProfessionalStatusString("Youth")} {Singleton<LocalisationManager>.Instance.GetClubProfessionalStatusString("U22")}";
            case YOUTH_U21:
                return $"{Singleton<LocalisationManager>.Instance.GetClubProfessionalStatusString("Youth")} {Singleton<LocalisationManager>.Instance.GetClubProfessionalStatusString("U21")}";
            case YOUTH_U20:
                return $"{Singleton<LocalisationManager>.Instance.GetClubProfessionalStatusString("Youth")} {Singleton<LocalisationManager>.Instance.GetClubProfessionalStatusString("U20")}";
            case YOUTH_U19:
                return $"{Singleton<LocalisationManager>.Instance.GetClubProfessionalStatusString("Youth")} {Singleton<LocalisationManager>.Instance.GetClubProfessionalStatusString("U19")}";
            case YOUTH_U18:
                return $"{Singleton<LocalisationManager>.Instance.GetClubProfessionalStatusString("Youth")} {Singleton<LocalisationManager>.Instance.GetClubProfessionalStatusString("U18")}";
            case YOUTH_U17:
                return $"{Singleton<LocalisationManager>.Instance.GetClubProfessionalStatusString("Youth")} {Singleton<LocalisationManager>.Instance.GetClubProfessionalStatusString("U17")}";
            case YOUTH_U16:
                return $"{Singleton<LocalisationManager>.Instance.GetClubProfessionalStatusString("Youth")} {Singleton<LocalisationManager>.Instance.GetClubProfessionalStatusString("U16")}";

            case INSTITUTE_U25:
                return $"{Singleton<LocalisationManager>.Instance.GetClubProfessionalStatusString("Institute")} {Singleton<LocalisationManager>.Instance.GetClubProfessionalStatusString("U25")}";
            case INSTITUTE_U23:
                return $"{Singleton<LocalisationManager>.Instance.GetClubProfessionalStatusString("Institute")} {Singleton<LocalisationManager>.Instance.GetClubProfessionalStatusString("U23")}";
            case INSTITUTE_U22:
                return $"{Singleton<LocalisationManager>.Instance.GetClubProfessionalStatusString("Institute")} {Singleton<LocalisationManager>.Instance.GetClubProfessionalStatusString("U22")}";
            case INSTITUTE_U21:
                return $"{Singleton<LocalisationManager>.Instance.GetClubProfessionalStatusString("Institute")} {Singleton<LocalisationManager>.Instance.GetClubProfessionalStatusString("U21")}";
            case INSTITUTE_U20:
                return $"{Singleton<LocalisationManager>.Instance.GetClubProfessionalStatusString("Institute")} {Singleton<LocalisationManager>.Instance.GetClubProfessionalStatusString("U20")}";
            case INSTITUTE_U19:
                return $"{Singleton<LocalisationManager>.Instance.GetClubProfessionalStatusString("Institute")} {Singleton<LocalisationManager>.Instance.GetClubProfessionalStatusString("U19")}";
            case INSTITUTE_U18:
                return $"{Singleton<LocalisationManager>.Instance.GetClubProfessionalStatusString("Institute")} {Singleton<LocalisationManager>.Instance.GetClubProfessionalStatusString("U18")}";
            case INSTITUTE_U17:
                return $"{Singleton<LocalisationManager>.Instance.GetClubProfessionalStatusString("Institute")} {Singleton<LocalisationManager>.Instance.GetClubProfessionalStatusString("U17")}";
            case INSTITUTE_U16:
                return $"{Singleton<LocalisationManager>.Instance.GetClubProfessionalStatusString("Institute")} {Singleton<LocalisationManager>.Instance.GetClubProfessionalStatusString("U16")}";
            // Unknown codes such as 0, 23 or negative values end up here. Callers must handle the
            // empty string themselves.
            default:
                Debug.LogError("Undefined ClubProfessionalStatus!");
                return string.Empty;
        }
    }
}
