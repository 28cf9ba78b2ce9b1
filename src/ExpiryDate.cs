/// <summary>
/// An id paired with an end timestamp kept as an unparsed string.
/// </summary>
[System.Serializable]
public class ExpiryDate 
{
    public int Id;
    public string EndTimestamp;
}
