/*
 * Plain serializable result of a geolocation lookup; errorCode and error hold failure details.
 */
using System;

[Serializable]
public class GeolocationData
{
    public string ipAddress;
    public string countryCode;
    public string countryName;
    public string continentCode;
    public float gmtOffset;
    public string errorCode;
    public string error;
}
