/// <summary>
/// Rule
/// </summary>
[System.Serializable]
public class Rule
{
    /// <summary>
    /// One element of DataResponse.Rules; these three fields carry no logic of their own.
    /// </summary>
    public int ruleType;

    public string redirectUrl;

    public string versionNbr;
}
