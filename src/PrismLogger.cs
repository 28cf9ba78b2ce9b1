/*
 * Base for every analytics event. The constructor fills the common header: event id from
 * PrismHelper's table, session id, local timestamp, app name and version, and device id.
 * GetJsonString serialises the public fields of the runtime type with JsonUtility, so subclass
 * fields end up in the same flat JSON object.
 */
using System;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.Purchasing;
using TMPro;

public abstract class PrismLogger
{
    public string eventid;
    public string eventname;
    public string eventtimestampclient;
    public long sessionid;
    public string androidid;
    public string iosid;
    public string application_name;
    public string application_version;
    public int gamecode;

    public PrismLogger(PrismHelper.PrismEvents eventId, string eventName)
    {
        eventid = PrismHelper.Instance.GetEventId(eventId);
        eventname = eventName;
        sessionid = AnalyticsSessionInfo.sessionId;
        // Local time in a 24-hour format.
        eventtimestampclient = System.DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss");
        application_name = "SeltaDex";
        application_version = Application.version;
        gamecode = 0;

        // Only one of androidid and iosid is set; every non-Android platform, including the
        // editor, fills iosid.
        if (Application.platform == RuntimePlatform.Android)
        {
            androidid = GameConstants.GetDeviceUniqueIdentifier();
        }
        else
        {
            iosid = GameConstants.GetDeviceUniqueIdentifier();
        }
    }

    public string GetJsonString()
	{
		return JsonUtility.ToJson(this);
	}

}
