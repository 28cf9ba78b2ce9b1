/*
 * Singleton that sends analytics events as JSON POST requests. Load stores the Game, fills the
 * table mapping each PrismEvents value to its wire id, and then posts a session-open event. Load
 * must run before any PrismLogger is built, because the logger constructor looks its id up in that
 * table. PostToPrism starts one coroutine per event on this component, and the outcome is only
 * written to the log.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.Analytics;
using UnityEngine.Purchasing;
using TMPro;
using System.Text;

public class PrismHelper : Singleton<PrismHelper>
{
	public enum PrismEvents
	{
		ClientStartDorbetor = 0,
		ScreenVisited = 1,
		AdShown = 2,
		PlayerEvent = 3,
		ClubEvent = 4,
		ClientSearch = 5,
		SocialShared = 6,
		ClientStartSeltadex = 7,
        AdClicked = 8,
        NotificationClicked = 9,
		TokensTransaction = 10,
    }

    Game game;

    const string SELTADEX_PRISM_URL = "https://events-sandbox.example/event";			// Sandbox Environment
	const string SELTADEX_PRODUCTION_PRISM_URL = "https://events.example/event";

	/// <summary>
	/// Filled by Load; GetEventId throws KeyNotFoundException for any event that is missing here.
	/// </summary>
	Dictionary<PrismEvents, string> eventsMap = new Dictionary<PrismEvents, string>();

	public void Load(Game game)
	{
        this.game = game;

		eventsMap[PrismEvents.ClientStartDorbetor] = "1.21.3";
		eventsMap[PrismEvents.AdShown] = "10.7.5";
		eventsMap[PrismEvents.PlayerEvent] = "10.8.5";
		eventsMap[PrismEvents.ScreenVisited] = "10.9.7";
		eventsMap[PrismEvents.ClubEvent] = "10.10.5";
		eventsMap[PrismEvents.ClientSearch] = "10.12.6";
		eventsMap[PrismEvents.SocialShared] = "10.6.4";
		eventsMap[PrismEvents.ClientStartSeltadex] = "10.13.2";
		eventsMap[PrismEvents.AdClicked] = "10.14.2";
        eventsMap[PrismEvents.NotificationClicked] = "10.15.1";
		eventsMap[PrismEvents.TokensTransaction] = "10.16.2";

        // Posted only after the table is filled, since the logger's constructor reads from it.
        PostToPrism(new ClientStartLogger(PrismEvents.ClientStartDorbetor, "Game Session–Open"));
    }

    public string GetEventId(PrismEvents eventId)
	{
		return eventsMap[eventId];
	}

	public string GetEventName(PrismEvents eventId)
	{
		// The name is the enum member's identifier; for example, AdClicked gives "AdClicked".
		return eventId.ToString();
	}

	public string GetUserSubscriptionLevel()
	{
		// Checked in order: an active free trial wins over a stored subscription, an empty
		// subscription gives Lite, and no user data yet gives Pending.
		if (Game.userData != null)
		{
			if (Game.userData.preferencesData.activeFreeTrial == Result.True)
				return "Free Trial";
			else if (!string.IsNullOrEmpty(Game.userData.preferencesData.currentSubscription))
				return "Subscription";
			else
				return "Lite";
		}
		else
			return "Pending";
	}

	public void PostToPrism(PrismLogger logger)
	{
		StartCoroutine(SendPrismRequest(logger));
	}

	#region Private Methods

	IEnumerator SendPrismRequest(PrismLogger logger)
	{
		string prism_json = logger.GetJsonString();

		// Every event is posted to the production endpoint.
		var url = SELTADEX_PRODUCTION_PRISM_URL;

		var www = new UnityWebRequest(url, "POST");
		byte[] bodyRaw = Encoding.UTF8.GetBytes(prism_json);
		
		www.uploadHandler = new UploadHandlerRaw(bodyRaw);

		www.SetRequestHeader("Content-Type", "application/json");

		yield return www.SendWebRequest();
		// Failures are only logged; the event is not retried or queued.
		if(www.isNetworkError || www.isHttpError)
		{
			Debug.Log("[PRISM] ERROR!! Response Code: " + www.error);
		}
		else
		{
			Debug.Log("[PRISM] - Sent a " + logger.eventname + " event.");
		}
	}

	#endregion
}
