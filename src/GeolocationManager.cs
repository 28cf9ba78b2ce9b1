/// <summary>
/// Asks an IP geolocation service for the user's country and UTC offset. ReceivedData turns true
/// when the answer is in, also when it failed; CountryCode then stays null and UtcOffset 0.
/// </summary>
public class GeolocationManager
{
    public delegate void GeolocationCallback(GeolocationData geolocationData);

    private const string GEOLOCATION_URL = "https://geolocation.example/api/geolocation";

    public bool ReceivedData
    {
        get; private set;
    }
    public string CountryCode
    {
        get; private set;
    }
    public float UtcOffset
    {
        get; private set;
    }

    public void Init(Game game)
    {
        ReceivedData = false;
        game.WebServicesHelper.GetIpGeolocation(GEOLOCATION_URL, OnGeolocationReceived);
    }

    private void OnGeolocationReceived(GeolocationData geolocationData)
    {
        if (geolocationData != null)
        {
            CountryCode = geolocationData.countryCode;
            UtcOffset = geolocationData.gmtOffset;
        }
        ReceivedData = true;
    }
}
