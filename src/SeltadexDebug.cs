/*
 * Passes messages to Unity's Debug.Log and builds a mailto link whose body lists device details
 * from SystemInfo, then the static logs text.
 */
using UnityEngine;


public sealed class SeltadexDebug 
{
	private const string DEVELOPER_EMAIL 	= "developer@studio.example";

	private static string logs;

	private void Start()
	{
		logs = string.Empty;
	}

	public static void Log( object message )
	{
		Debug.Log( message );
	}

	public static void SendDebugLogs()
	{
	}

	private static string BuildEmailString()
	{
		string email 	= DEVELOPER_EMAIL;
		string subject 	= "SeltaDex Subscription Logs";
		string body 	= BuildEmailBody();

		string url = "mailto:"+ email + "?subject=" + subject + "&body=" + body;

		return url;
	}

	private static string BuildEmailBody()
	{
		string body = "THANKS FOR HELIPING US!\n\n";

		body += "Device Information:\n";
		body += "OS: " + SystemInfo.operatingSystem + "\n";
		body += "Device Model: " + SystemInfo.deviceModel + "\n";
		body += "Device ID: " + SystemInfo.deviceUniqueIdentifier + "\n\n";

		body += "Please, add below any feedback you would also like to share with us: \n\n\n\n\n";

		body += "-------------------- BEGINNING OF LOGS --------------------\n";
		// Whatever logs holds goes after the marker line, below the device details and the space
		// left for feedback.
		body += logs;

		return body;
	}
}
