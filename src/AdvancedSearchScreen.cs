/*
 * Builds the advanced player search screen and sends the search, charging tokens when the user is
 * not subscribed. Init makes a fresh static AdvancedSearchData with one parameter set, then adds
 * one parameter widget per PARAMETER_TYPES value and keys each in parametersMap. If saved data is
 * passed in, it loads that data into the widgets. On a click, every widget is asked to update the
 * shared data and is checked for errors. If none has an error, the data is serialized to JSON and
 * posted. Non-subscribers pass first through a coroutine that waits for the token spend to be
 * confirmed.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Collections.Generic;
using UnityEngine.Events;
using System;
using System.Collections;

public class AdvancedSearchScreen : ScreenBase
{
    /// <summary>
    /// Static, so it outlives this screen instance. The widgets and the JSON request are all built
    /// from whichever object is assigned here last, either by SetupAdvancedSearchData or by
    /// AddData.
    /// </summary>
    public static AdvancedSearchData advancedSearchData = null;

    public enum PARAMETER_TYPES
    {
        NAME,
        AGE,
        POSITION,
        NATIONALITY,
        CLUB_NATION,
        CONTRACT_END,
        CURRENT_ABILITY,
        POTENTIAL_ABILITY
    }

    [SerializeField]
    private RectTransform parametersParent;
    [SerializeField]
    private Button searchButton;
    [SerializeField]
    private TextMeshProUGUI searchButtonText;
    [SerializeField]
    private Image tokensIcon;
    [SerializeField]
    private TextMeshProUGUI tokensText;

    /// <summary>
    /// Keys are boxed PARAMETER_TYPES values. Dictionary.Add throws on a duplicate key, so each
    /// parameter type can be registered only once per screen.
    /// </summary>
    private Dictionary<System.Enum, AdvancedSearchParameter> parametersMap = new Dictionary<System.Enum, AdvancedSearchParameter>();

    /// <summary>
    /// Order matters here. The data must exist before the widgets are built. AddData must run after
    /// AddParameters, because it walks parametersMap and would find nothing to refresh before it.
    /// If data is passed, it replaces the freshly built object.
    /// </summary>
    public void Init(Game game, AdvancedSearchData data)
    {
        base.Init(game);

        SetupAdvancedSearchData();
        AddParameters();

        if(data != null)
        {
            AddData(data);
        }
        searchButton.onClick.AddListener(OnAdvancedSearchClicked);
        UpdateSearchButton();

        // Stores the data object now in use under this screen's navigation entry, so the entry
        // refers to the same object the widgets edit.
        NavigationParameters parameters = game.NavigationManager.GetNavigationParameters(ScreenName);
        parameters.advancedSearchData = advancedSearchData;
        game.NavigationManager.AddNavigationParameters(ScreenName, parameters);
    }

    private void SetupAdvancedSearchData()
    {
        // Starts with exactly one AdvancedSearchParameters entry. SendPrismEvent reads
        // Parameters[0], so the list must not be empty.
        advancedSearchData = new AdvancedSearchData();
        advancedSearchData.ResponseTypes = new DataResponseTypes();
        advancedSearchData.ResponseTypes.Search = 1;

        advancedSearchData.Parameters = new List<AdvancedSearchParameters>();
        AdvancedSearchParameters parameters = new AdvancedSearchParameters();

        advancedSearchData.Parameters.Add(parameters);
    }

    private void AddParameters()
    {
        AddAdvancedSearchParameter(PARAMETER_TYPES.NAME, string.Empty);
        AddAdvancedSearchParameter(PARAMETER_TYPES.AGE, Singleton<LocalisationManager>.Instance.GetString("PlayerInfo_Age"));
        AddAdvancedSearchParameter(PARAMETER_TYPES.POSITION, Singleton<LocalisationManager>.Instance.GetString("PlayerComparison_Position"));
        AddAdvancedSearchParameter(PARAMETER_TYPES.NATIONALITY, Singleton<LocalisationManager>.Instance.GetString("PlayerInfo_Nationality"));
        AddAdvancedSearchParameter(PARAMETER_TYPES.CLUB_NATION, Singleton<LocalisationManager>.Instance.GetAdvancedSearchString("Based"));
        AddAdvancedSearchParameter(PARAMETER_TYPES.CONTRACT_END, Singleton<LocalisationManager>.Instance.GetAdvancedSearchString("ContractEnd"));
        AddAdvancedSearchParameter(PARAMETER_TYPES.CURRENT_ABILITY, Singleton<LocalisationManager>.Instance.GetString("PlayerOverview_Ability"));
        AddAdvancedSearchParameter(PARAMETER_TYPES.POTENTIAL_ABILITY, Singleton<LocalisationManager>.Instance.GetString("PlayerOverview_Potential"));
    }

    private void AddAdvancedSearchParameter(System.Enum paramType, string name)
    {
        // The cast throws InvalidCastException if paramType is an enum other than PARAMETER_TYPES.
        AdvancedSearchParameter parameter = UiUtilities.AddAdvancedSearchParameter(game, parametersParent, (PARAMETER_TYPES)paramType, name);
        parametersMap.Add(paramType, parameter);
    }

    private void OnAdvancedSearchClicked()
    {
        bool hasAnyError = false;
        string error = string.Empty;

        // Stops at the first widget with an error, in the map's enumeration order. Only that
        // widget's message is shown, and widgets after it are not updated; no request is sent in
        // that case.
        foreach(System.Enum id in parametersMap.Keys)
        {
            AdvancedSearchParameter parameter = parametersMap[id];
            parameter.UpdateAdvancedSearchData();

            if(parameter.HasError)
            {
                hasAnyError = true;
                error = parameter.ErrorMessage;
                break;
            }
        }

        if(hasAnyError)
        {
            game.UiManager.ShowGenericDialog(Singleton<LocalisationManager>.Instance.GetAdvancedSearchString("AdvancedSearch"),
                                             error,
                                             Singleton<LocalisationManager>.Instance.GetGenericString("Ok"),
                                             null);
        }
        else
        {
            // Serialized only after every widget has updated the shared data, so the JSON holds
            // the current input.
            string json = JsonUtility.ToJson(advancedSearchData);

            // Subscribers search straight away. Other users go through the token spend, which adds
            // its own loading dialog only when a price is found.
            if (game.IsUserSubscribed())
            {
                game.UiManager.AddLoadingDialog();
                PerformAdvancedSearch(json);
            }
            else
            {
                PerformAdvancedSearchWithTokens(json);
            }
        }
    }

    private AdvancedSearchParameter GetParameter(System.Enum paramType)
    {
        AdvancedSearchParameter parameter = null;
        parametersMap.TryGetValue(paramType, out parameter);

        return parameter;
    }

    /// <summary>
    /// Subscribers get a plain Search label with no token cost and the button's interactable state
    /// is left as is. For others the price is shown as an absolute value, for example -5 displays
    /// "5", and the button is enabled only when the balance is at least 5. A price of 0 is treated
    /// as not found and the button is left unchanged.
    /// </summary>
    private void UpdateSearchButton()
    {
        if(game.IsUserSubscribed())
        {
            searchButtonText.text = Singleton<LocalisationManager>.Instance.GetString("BottomBar_Search");

            tokensIcon.gameObject.SetActive(false);
            tokensText.gameObject.SetActive(false);
        }
        else
        {
            int priceTokens = Game.userData.profile.GetTokenPriceForAction("SUBADVSEARCH");
            if (priceTokens != 0)
            {
                searchButtonText.text = Singleton<LocalisationManager>.Instance.GetString("BottomBar_Search");
                tokensIcon.gameObject.SetActive(true);
                tokensText.gameObject.SetActive(true);
                tokensText.text = string.Format("{0}", Math.Abs(priceTokens));


                if (Game.userData.profile.tokens.Balance() >= Math.Abs(priceTokens))
                {
                    searchButton.interactable = true;
                }
                else
                {
                    searchButton.interactable = false;
                }
            }
            else
            {
                Debug.LogError("ERROR! Couldn't find tokens price for SUBADVSEARCH");
            }
        }
    }

    /// <summary>
    /// Sends the request and then logs the search. Subscribers reach this directly and
    /// non-subscribers reach it after a successful spend.
    /// </summary>
    private void PerformAdvancedSearch(string json)
    {
        game.GameRequester.PerformAdvancedSearchPost(json);

        SendPrismEvent();
    }

    private void PerformAdvancedSearchWithTokens(string json)
    {
        string operation = "SUBADVSEARCH";
        int priceTokens = Game.userData.profile.GetTokenPriceForAction(operation);
        if (priceTokens != 0)
        {
            game.UiManager.AddLoadingDialog();
            StartCoroutine(PerformAdvancedSearchWithTokens_Routine(json, operation, priceTokens));
        }
        else
        {
            Debug.LogError("[PerformAdvancedSearch] ERROR: Can't find the tokens price for the action: " + operation);
        }
    }

    private IEnumerator PerformAdvancedSearchWithTokens_Routine(string json, string operation, int priceTokens)
    {
        // Both flags are cleared before the request, so WaitUntil waits for this request's
        // response and not for a flag left true by an earlier one.
        game.GameHandler.UserTokensReceived = false;
        
        game.GameHandler.UserTokensReceivedResponseOk = false;
        game.GameRequester.RequestUserTokensOperation(operation, priceTokens);
        // The logged balance is read before the spend response arrives.
        Singleton<PrismHelper>.Instance.PostToPrism(new TokensTransactionLogger(operation, priceTokens, Game.userData.profile.tokens.Balance()));

        yield return new WaitUntil(() => game.GameHandler.UserTokensReceived);

        if(game.GameHandler.UserTokensReceivedResponseOk)
        {
            PerformAdvancedSearch(json);
        }
        else
        {
            // Only the failure path removes the loading dialog here.
            game.UiManager.RemoveLoadingDialog();
            Debug.LogWarning("[PerformAdvancedSearch] Warning: There was a problem spending the tokens. The Advanced Search hasn't been performed.");
        }
    }

    private void SendPrismEvent()
    {
        // Reads Parameters[0] and PotentialAbilityFilters[0], so both lists need at least one
        // entry or indexing throws. The name is "first second" when the second part is present.
        // Positions are joined with a trailing comma: titles A and B give "A,B,". With no
        // positions the text is empty.
        string nameSearch = advancedSearchData.Parameters[0].NameSearch1;
        if (!string.IsNullOrEmpty(advancedSearchData.Parameters[0].NameSearch2))
        {
            nameSearch += " " + advancedSearchData.Parameters[0].NameSearch2;
        }
        string positions = string.Empty;
        if (advancedSearchData.Parameters[0].Positions != null && advancedSearchData.Parameters[0].Positions.Count > 0)
        {
            foreach (AdvancedSearchPosition position in advancedSearchData.Parameters[0].Positions)
            {
                positions += position.PositionTitle + ",";
            }
        }
        Singleton<PrismHelper>.Instance.PostToPrism(
            new SearchLogger("advanced_search",
            nameSearch,
            advancedSearchData.Parameters[0].MinAge,
            advancedSearchData.Parameters[0].MaxAge, 
            advancedSearchData.Parameters[0].StaffNation,
            advancedSearchData.Parameters[0].ClubNation,
            positions,
            advancedSearchData.Parameters[0].ContractEndStart,
            advancedSearchData.Parameters[0].ContractEndStop,
            advancedSearchData.Parameters[0].MinCurrentAbility,
            advancedSearchData.Parameters[0].MaxCurrentAbility,
            advancedSearchData.Parameters[0].PotentialAbilityFilters[0].Min,
            advancedSearchData.Parameters[0].PotentialAbilityFilters[0].Max));

    }

    public void AddData(AdvancedSearchData data)
    {
        // Replaces the shared object, then each widget reloads its state from it.
        advancedSearchData = data;

        foreach(System.Enum id in parametersMap.Keys)
        {
            AdvancedSearchParameter parameter = parametersMap[id];
            parameter.UpdateParameterFromAdvancedSearchData();
        }
    }

    public override void Refresh()
    {
        base.Refresh();

        // Recomputes the button so a changed subscription or token balance is reflected.
        UpdateSearchButton();
    }
    protected override void OnDestroy()
    {
        // Listeners are removed before the base teardown.
        searchButton.onClick.RemoveAllListeners();

        base.OnDestroy();
    }
}
