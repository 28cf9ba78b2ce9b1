/*
 * Shows one row of a player's transfer history: date, both clubs with their nation flags, and the
 * fee converted into the user's currency. Tapping either club name opens a search for that club's
 * id.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TransferRow : WidgetBase
{
    [SerializeField]
    private TextMeshProUGUI dateText;

    [SerializeField]
    private Image nationFlagClubFrom;
    [SerializeField]
    private Image nationFlagClubTo;

    [SerializeField]
    private TextMeshProUGUI clubFromText;
    [SerializeField]
    private Button clubFromButton;

    [SerializeField]
    private TextMeshProUGUI clubToText;
    [SerializeField]
    private Button clubToButton;

    [SerializeField]
    private TextMeshProUGUI feeText;

    private PlayerTransfer playerTransfer;
    private Game game;

    public void Init(Game game, PlayerTransfer playerTransfer)
    {
        this.game = game;
        this.playerTransfer = playerTransfer;

        dateText.text = StringUtilities.FormatStringDate(playerTransfer.Date, "{0: MMM yyyy}");

        // Check for null date before converting to string, and return year only
        dateText.text = !string.IsNullOrEmpty(playerTransfer.Date) ? StringUtilities.FormatStringDate(playerTransfer.Date, "{0: MMM yyyy}") : $"{playerTransfer.Year}";
        clubFromText.text = playerTransfer.ClubFromName;
        clubToText.text = playerTransfer.ClubToName;

        // A zero or negative fee is shown as the localised "Free".
        if (playerTransfer.TransferFee <= 0)
        {
            feeText.text = Singleton<LocalisationManager>.Instance.GetPlayerHistoryString("Free");
        }
        else
        {
            // The fee is converted from the transfer's own currency to the user's chosen currency,
            // then formatted in that currency.
            int userCurrencyFee = CurrencyUtilities.GetValueForCurrency(playerTransfer.TransferFee, 
                                                                        playerTransfer.TransferFeeCurrency, 
                                                                        Game.userData.preferencesData.currencyId);

            feeText.text = StringUtilities.FormatCurrency(userCurrencyFee, Game.userData.preferencesData.currencyId);
        }

        // Each flag is looked up separately from the club's nation.
        nationFlagClubFrom.sprite = game.SpritePool.GetFlagSprite(playerTransfer.ClubFromNation);
        nationFlagClubTo.sprite = game.SpritePool.GetFlagSprite(playerTransfer.ClubToNation);

        clubFromButton.onClick.AddListener(OnClubFromClicked);
        clubToButton.onClick.AddListener(OnClubToClicked);
    }

    /// <summary>
    /// Each club button opens the club by the id stored in the transfer.
    /// </summary>
    private void OnClubFromClicked()
    {
        int id = playerTransfer.ClubFrom;
        game.GameRequester.PerformSearchForClubId(id, 1, GameConstants.SEARCH_SOURCE.NONE, -1);
    }

    private void OnClubToClicked()
    {
        int id = playerTransfer.ClubTo;
        game.GameRequester.PerformSearchForClubId(id, 1, GameConstants.SEARCH_SOURCE.NONE, -1);
    }

    /// <summary>
    /// Both click listeners are removed before the base cleanup.
    /// </summary>
    protected override void OnDestroy()
    {
        clubFromButton.onClick.RemoveAllListeners();
        clubToButton.onClick.RemoveAllListeners();

        base.OnDestroy();
    }
}
