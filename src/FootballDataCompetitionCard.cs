/*
 * Builds a competition card from a list of matches. The name, flag, league id and country id all
 * come from the first match, so the list must be non-empty. A match row is added for each entry,
 * and the card grows to fit. Tapping the card fetches the league standings over HTTP in a
 * coroutine, wraps and parses the JSON response, and opens the table screen with the parsed rows.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class FootballDataCompetitionCard : WidgetBase
{
    [SerializeField]
    private Button buttonCompetition;
    [SerializeField]
    private Image countryFlag;
    [SerializeField]
    private TextMeshProUGUI textCompetitionName;
    [SerializeField]
    private RectTransform matchesParent;

    private Game game;
    private int leagueId;

    private int countryId;

    public void Init(Game game, List<FootballDataMatch> matches)
    {
        this.game = game;

        textCompetitionName.text = FootballDataUtil.GetCompetitionFullName(matches[0]);
        countryFlag.sprite = game.SpritePool.GetFlagSprite(NationsLookup.GetNationIdFromFootballDataCountryId(matches[0].country_id));
        buttonCompetition.onClick.AddListener(CompetitionClicked);
        leagueId = matches[0].league_id;
        countryId = matches[0].country_id;

        FootballDataMatchElementNew matchElement = null;
        for (int i = 0; i < matches.Count; i++)
        {
            matchElement = UiUtilities.AddFootballDataMatchElement(game, matches[i], matchesParent);
        }

        // The card's starting height already holds one row, so it grows by one row height for each
        // extra match. For example, a base of 150 with 60-high rows and 3 matches gives 150 + 60 ×
        // 2 = 270.
        float currentHeight = GetHeight();
        SetHeight(currentHeight + matchElement.GetHeight() * (matches.Count - 1));
    }

    private void CompetitionClicked()
    {
        string url = "https://apifootball.com/api/?action=get_standings&APIkey=YOUR_API_KEY&league_id=" + leagueId;
        GetFootballDataTable(url);
    }

    protected void GetFootballDataTable(string url)
    {
        // The loading dialog is removed in the coroutine once the request completes, whether it
        // succeeds or fails.
        game.UiManager.AddLoadingDialog();
        Debug.Log("{FOOTBALL DATA TABLE} League: " + leagueId);

        StartCoroutine(GetTable_Routine(url));
    }

    private IEnumerator GetTable_Routine(string url)
    {
        using (UnityWebRequest www = UnityWebRequest.Get(url))
        {
            yield return www.SendWebRequest();

            game.UiManager.RemoveLoadingDialog();

            // Network and HTTP failures are only logged, so the user sees the loading dialog
            // disappear and nothing else.
            if (www.isNetworkError || www.isHttpError)
            {
                Debug.Log("{FOOTBALL DATA TABLE} ERROR!! Response Code: " + www.responseCode);
            }
            else
            {
                Debug.Log("{FOOTBALL DATA TABLE} SUCCESS!! Response Code: " + www.responseCode);
                string result = www.downloadHandler.text;
                Debug.Log(result);
                string jsonToParse = GetJsonToParse(result);

                try
                {
                    // A body with both "error" and "message" keys ends the coroutine quietly,
                    // without parsing.
                    if (jsonToParse.Contains("\"error\"") && jsonToParse.Contains("\"message\"")) yield break;
                    var tableInfos = JsonHelper.FromJson<FootballDataTableInfo>(jsonToParse);

                    Debug.Log(jsonToParse);

                    // The table screen opens only when at least one row was parsed. Parse
                    // exceptions are caught and logged.
                    if (tableInfos != null && tableInfos.Length > 0)
                    {
                        game.UiManager.ShowFootballDataTableScreen(tableInfos, countryId);
                    }
                }
                catch (System.Exception ex)
                {
                    Debug.Log(ex.ToString());
                }
            }
        }
    }

    /// <summary>
    /// Wraps the raw response in an object under an "Items" key, which is the shape passed to
    /// JsonHelper.FromJson.
    /// </summary>
    private string GetJsonToParse(string json)
    {
        return "{ \"Items\": " + json + " }";
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        buttonCompetition.onClick.RemoveAllListeners();
    }
}
