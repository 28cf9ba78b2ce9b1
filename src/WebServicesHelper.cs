using System.Collections;
using UnityEngine;
using UnityEngine.Networking;
using System;
/// <summary>
/// Runs each web call as a coroutine on this MonoBehaviour. GET queries and JSON POSTs share
/// HandleWebServiceResponse, which decrypts the body (except football data), wraps it in an Items
/// object and parses it as DataResponse. It passes the first element, or null, to the callback
/// together with the query mode, tab suffixes and search source. The server check stores its result
/// in properties that callers poll, while geolocation and football data use their own parsing and
/// callbacks.
/// </summary>
public class WebServicesHelper : MonoBehaviour
{
    public enum SERVER_STATUS
    {
        /// <summary>
        /// Reset value used while a status check is still pending.
        /// </summary>
        NONE,
        READY,
        DOWN
    }

    /// <summary>
    /// Passed back to the callback so one handler can route each response. Here it only decides
    /// whether the body is decrypted.
    /// </summary>
    public enum QUERY_MODE
    {
        NORMAL_SEARCH,
        SPECIFIC_PLAYER,
        SPECIFIC_CLUB,
        SPECIFIC_NATION,
        TRENDING_PLAYERS,
        MAIN_FAVOURITE_CLUB,
        MAIN_FAVOURITE_CLUB_PLAYERS,
        USER_DATA,
        CAROUSEL_DATA,
        PLAYER_CLUB_RUMOURS,
        PLAYER_SIMILAR_PLAYERS,
        PLAYER_TRANSFERS,
        PLAYER_TOP_TRANSFERS,
        PLAYER_RUMOURS,
        USER_FAVOURITE_CLUBS,
        USER_FAVOURITE_PLAYERS_GET,
        USER_FAVOURITE_PLAYERS_SAVE,
        USER_FAVOURITE_PLAYERS_UPDATE,
        USER_FREE_PLAYERS,
        USER_TOKENS,
        PLAYER_NAME_SEARCH,
        CLUB_NAME_SEARCH,
        SELTADEX_DYNAMIC_LISTS,
        SPECIFIC_DYNAMIC_LIST,
        RECOMMENDED_SIMILAR_PLAYERS,
        GET_URL_AND_VERSION,
        API_LINK_PLAYER_FIND,
        API_LINK_CLUB_FIND,
        API_LINK_PLAYER_UPDATE,
        API_LINK_CLUB_UPDATE,
        ADVANCED_SEARCH,
        PLAYER_BIRTHDAYS,
        PLAYER_COMPARISON_CHOOSE_SEARCH,
        PLAYER_COMPARISON,
        FTUE_POPULAR_CLUBS,
        FTUE_POPULAR_PLAYERS,
        FTUE_SUGGESTED_CLUBS_BY_NATION,
        FTUE_SUGGESTED_PLAYERS_BY_CLUB,
        FTUE_CHOOSE_FAVOURITE_CLUB,
        FTUE_CHOOSE_FAVOURITE_PLAYERS,
        NATION_NAMES,
        FOOTBALL_DATA
    }

    /// <summary>
    /// An empty authToken sends no auth header. The -1 tab suffixes and the search source are not
    /// read here; they are passed through to the callback unchanged.
    /// </summary>
    public void PerformWebServiceQuery (string url, GameHandler.ResponseCallback callback, QUERY_MODE queryMode, int tabSuffix = -1, int redirectTabSuffix = -1, string authToken = "", GameConstants.SEARCH_SOURCE searchSource = GameConstants.SEARCH_SOURCE.NONE)
    {
		StartCoroutine(Query_Routine(url, callback, queryMode, tabSuffix, redirectTabSuffix, authToken, searchSource));
    }

	private IEnumerator Query_Routine(string url, GameHandler.ResponseCallback callback, QUERY_MODE queryMode, int tabSuffix, int redirectTabSuffix, string authToken, GameConstants.SEARCH_SOURCE searchSource)
    {
		// The using block disposes the request after the response has been handled.
		using (UnityWebRequest www = UnityWebRequest.Get (url))
		{
			// Add the auth token in the header so the server knows the user is logged in
			if (!string.IsNullOrEmpty (authToken))
			{
				Debug.Log ("Adding authToken in the header!");
				www.SetRequestHeader ("X-ZUMO-AUTH", authToken);
			}

			// Suspends the coroutine until the request finishes or fails.
			yield return www.SendWebRequest();

			HandleWebServiceResponse (www, callback, queryMode, tabSuffix, redirectTabSuffix, searchSource);
        }
    }

    private void HandleWebServiceResponse (UnityWebRequest www, GameHandler.ResponseCallback callback, QUERY_MODE queryMode, int tabSuffix, int redirectTabSuffix, GameConstants.SEARCH_SOURCE searchSource)
    {
		DataResponse dataResponse = null;
		// Network and HTTP errors leave dataResponse null, and the callback still runs.
		if (www.isNetworkError || www.isHttpError) 
		{
			Debug.Log("ERROR!! Response Code: " + www.responseCode);
		}
		else 
		{
			Debug.Log("SUCCESS!! Response Code: " + www.responseCode);
            var response = www.downloadHandler.text;
			
			Debug.Log(response);

			if (!string.IsNullOrEmpty (response))
			{
                string jsonToParse = GetJsonToParse(response, queryMode);

                try
                {
                    // Parse exceptions are logged and leave dataResponse null.
                    DataResponse[] dataResponses = JsonHelper.FromJson<DataResponse>(jsonToParse);
                    Debug.Log(jsonToParse);
                    if (dataResponses != null && dataResponses.Length > 0)
                    {
                        // Only the first element is used; any further elements are ignored.
                        dataResponse = dataResponses[0];
                    }
                }
                catch (Exception ex)
                {
                    Debug.Log(ex.ToString());
                }
			}
		}

		// Reached on every path, so callbacks must handle a null DataResponse.
		callback.Invoke (dataResponse, queryMode, tabSuffix, redirectTabSuffix, searchSource);
    }

	private string GetJsonToParse(string json, QUERY_MODE queryMode)
    {
        // GET_URL_AND_VERSION can never equal FOOTBALL_DATA, so the condition below decrypts every
        // mode except FOOTBALL_DATA.
        bool isFromFootballData = (queryMode == QUERY_MODE.FOOTBALL_DATA);
        bool isFromGetUrlAndVersion = (queryMode == QUERY_MODE.GET_URL_AND_VERSION);

		// Football data responses are plain JSON and don't have to be decrypted
		if (!isFromFootballData || isFromGetUrlAndVersion)
		{
            json = EncryptHelper.DecryptString(json, "YOUR_AES_KEY");
		}

        // Expects the body to be a JSON array. For example, [{"a":1}] becomes { "Items": [{"a":1}]
        // }, which JsonHelper.FromJson can read.
        return "{ \"Items\": " + json + " }";
    }

    /// <summary>
    /// The request is sent, but its response and errors are ignored.
    /// </summary>
    public void NotifyAction(string url)
    {
        StartCoroutine(SendAction(url));
    }

    private IEnumerator SendAction(string url)
    {
        using (UnityWebRequest www = UnityWebRequest.Get (url))
        {
            yield return www.SendWebRequest();
        }
    }

    public SERVER_STATUS ServerStatus { get; set; }
    /// <summary>
    /// Stays false while a check is running. Callers should read ServerStatus only after this
    /// becomes true.
    /// </summary>
    public bool ServerStatusReceived { get; set; }

    public void CheckServerStatus (string url)
    {
        // Both properties are reset before the request, so an old result is not read as the new
        // one. With overlapping checks, the one that finishes last sets the values.
        ServerStatusReceived = false;
		ServerStatus = SERVER_STATUS.NONE;

        StartCoroutine(CheckServerStatus_Routine(url));
    }

    private IEnumerator CheckServerStatus_Routine (string url)
    {
        using (UnityWebRequest www = UnityWebRequest.Get (url))
        {
            yield return www.SendWebRequest();

			// Check if the request failed, therefore the server is down
			if (www.isNetworkError || www.isHttpError) 
            {
                Debug.LogError("SERVER DOWN!!! Response Code: " + www.responseCode);
                ServerStatus = SERVER_STATUS.DOWN;
			}
            else
            {
                ServerStatus = SERVER_STATUS.READY;
            }

            ServerStatusReceived = true;
		}
    }

    /// <summary>
    /// Sends the JSON string as the body, without an auth header. The response goes through the
    /// same handling as a GET query.
    /// </summary>
    public void PerformWebServicePost(string url, string json, GameHandler.ResponseCallback callback, QUERY_MODE queryMode, int tabSuffix = -1, int redirectTabSuffix = -1, GameConstants.SEARCH_SOURCE searchSource = GameConstants.SEARCH_SOURCE.NONE)
    {
        StartCoroutine(Post_Routine(url, json, callback, queryMode, tabSuffix, redirectTabSuffix, searchSource));
    }

    private IEnumerator Post_Routine(string url, string json, GameHandler.ResponseCallback callback, QUERY_MODE queryMode, int tabSuffix, int redirectTabSuffix, GameConstants.SEARCH_SOURCE searchSource)
    {
        using (UnityWebRequest www = new UnityWebRequest(url, "POST"))
        {
            byte[] bodyRaw = new System.Text.UTF8Encoding().GetBytes(json);
            www.uploadHandler = new UploadHandlerRaw(bodyRaw);
            // A UnityWebRequest built with its constructor has no download handler, and
            // HandleWebServiceResponse needs one to read downloadHandler.text.
            www.downloadHandler = new DownloadHandlerBuffer();
            www.SetRequestHeader("Content-Type", "application/json");

            yield return www.SendWebRequest();

			HandleWebServiceResponse (www, callback, queryMode, tabSuffix, redirectTabSuffix, searchSource);
        }
    }

    public void GetIpGeolocation(string url, GeolocationManager.GeolocationCallback callback)
    {
        StartCoroutine(GetUserIpGeolocation_Routine(url, callback));
    }

    /// <summary>
    /// The body is parsed as plain JSON, without decryption or an Items wrapper. The callback gets
    /// null on an HTTP error or a parse failure.
    /// </summary>
    private IEnumerator GetUserIpGeolocation_Routine(string url, GeolocationManager.GeolocationCallback callback)
    {
        using (UnityWebRequest www = UnityWebRequest.Get (url))
        {
            yield return www.SendWebRequest();

            GeolocationData geolocationData = null;
            if (www.isNetworkError || www.isHttpError) 
            {
                Debug.LogError("Error getting the user IP Geolocation. Response Code: " + www.responseCode);
            }
            else
            {
                var response = www.downloadHandler.text;

                try
                {
                    geolocationData = JsonUtility.FromJson<GeolocationData>(response);
                }
                catch (Exception ex)
                {
                    Debug.Log(ex.ToString());
                }
            }

            callback.Invoke(geolocationData);
        }
    }

    public void GetFootballData(string url, FootballDataManager.MatchesCallback callback)
    {
        StartCoroutine(GetFootballData_Routine(url, callback));
    }

    /// <summary>
    /// The callback runs only when a non-empty match array is parsed. Errors, error payloads, empty
    /// arrays and parse exceptions all end without calling it.
    /// </summary>
    private IEnumerator GetFootballData_Routine(string url, FootballDataManager.MatchesCallback callback)
    {
        using (UnityWebRequest www = UnityWebRequest.Get (url))
        {
            yield return www.SendWebRequest();

            if (www.isNetworkError || www.isHttpError) 
            {
				Debug.Log("{FOOTBALL DATA} ERROR!! Response Code: " + www.responseCode);
			}
			else 
			{
				Debug.Log("{FOOTBALL DATA} SUCCESS!! Response Code: " + www.responseCode);
                var response = www.downloadHandler.text;
				
				Debug.Log(response);

                string jsonToParse = GetJsonToParse(response, QUERY_MODE.FOOTBALL_DATA);

                // A body that contains both "error" and "message" keys is taken as an error
                // payload, and no parsing is done.
                if (jsonToParse.Contains("\"error\"") && jsonToParse.Contains("\"message\""))
                {
                }
                else
                {
                    try
                    {
                        FootballDataMatch[] matches = JsonHelper.FromJson<FootballDataMatch>(jsonToParse);
                        Debug.Log(jsonToParse);
                        if (matches != null && matches.Length > 0)
                        {
                            callback.Invoke(matches);
                        }
                    }
                    catch (Exception ex)
                    {
                        Debug.Log(ex.ToString());
                    }
                }
			}
        }
    }
}
