/*
 * Builds the subscription store page: Init wires the purchase buttons, fills the legal text and
 * hooks up the font-license button, in that order. When both the purchase and ad helpers exist,
 * the three plan buttons, prices, savings and restore button are shown; otherwise the page
 * switches to an already-purchased layout with them hidden. The legal text is formatted with a
 * store name chosen by platform and the three prices, and a coroutine resizes its container at the
 * end of the frame, once the text can be measured. Purchase and restore clicks reach the IapHelper
 * only when it exists.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

using TMPro;

public class StoreScreen  : ScreenBase {
    
    [SerializeField] private GameObject subscribeItemsContainer;
    [SerializeField] private RectTransform subscribePanel;
    [SerializeField] private Button annualButton;
    [SerializeField] private Button quarterlyButton;
    [SerializeField] private Button monthlyButton;
    [SerializeField] private TextMeshProUGUI annualPrice;
    [SerializeField] private TextMeshProUGUI quarterlyPrice;
    [SerializeField] private TextMeshProUGUI monthlyPrice;
    [SerializeField] private TextMeshProUGUI annualSaving;
    [SerializeField] private TextMeshProUGUI quarterlySaving;
    [SerializeField] private GameObject titleContainer;
    [SerializeField] private GameObject benefitsContainer;
    [SerializeField] private GameObject alreadyPurchasedContainer;
    [SerializeField] private Button restoreTransactionsButton;
    [SerializeField] private GameObject legalInfo;
    [SerializeField] private Button fontButton;
    [SerializeField] private GameObject testButtonsContainer;
    [SerializeField] private Button showAdsTestButton;
    [SerializeField] private Button reAddAdsTestButton;
    [SerializeField] private Button sendLogsButton;

    public override void Init (Game game)
    {
        base.Init (game);
        PopulateSubscriptionButtons();
        PopulateLegalText();
        PopulateFontLicense();
    }

    private void PopulateSubscriptionButtons()
    {
        // If either helper is null, the already-purchased layout is chosen and no purchase
        // listeners are added.
        if(game.IapHelper != null && game.AdsHelper != null) {
            alreadyPurchasedContainer.SetActive(false);

            titleContainer.SetActive(true);
            benefitsContainer.SetActive(true);

            annualButton.gameObject.SetActive(true);
            quarterlyButton.gameObject.SetActive(true);
            monthlyButton.gameObject.SetActive(true);
            // Each lambda captures its own product id, so one OnSubscriptionClicked serves all
            // three plans.
            annualButton.onClick.AddListener(() => OnSubscriptionClicked("fantasy.football.manager.database.yearly_sub"));
            quarterlyButton.onClick.AddListener(() => OnSubscriptionClicked("fantasy.football.manager.database.3_month_sub"));
            monthlyButton.onClick.AddListener(() => OnSubscriptionClicked("fantasy.football.manager.database.monthly_sub"));

            restoreTransactionsButton.gameObject.SetActive(true);
            restoreTransactionsButton.onClick.AddListener(OnRestoreButtonClicked);

            annualPrice.text = game.IapHelper.GetPriceString("fantasy.football.manager.database.yearly_sub");
            quarterlyPrice.text = game.IapHelper.GetPriceString("fantasy.football.manager.database.3_month_sub");
            monthlyPrice.text = game.IapHelper.GetPriceString("fantasy.football.manager.database.monthly_sub");
            // Only the annual and quarterly plans get a saving label; monthly has none.
            annualSaving.text = game.IapHelper.GetSavingString("fantasy.football.manager.database.yearly_sub");
            quarterlySaving.text = game.IapHelper.GetSavingString("fantasy.football.manager.database.3_month_sub");
        }
        else {
            subscribeItemsContainer.SetActive(false);
            alreadyPurchasedContainer.SetActive(true);
            
            titleContainer.SetActive(false);
            benefitsContainer.SetActive(false);
            
            monthlyButton.gameObject.SetActive(false);
            quarterlyButton.gameObject.SetActive(false);
            annualButton.gameObject.SetActive(false);
            restoreTransactionsButton.gameObject.SetActive(false);
        }
    }

    private void PopulateLegalText()
    {
        TextMeshProUGUI legalTextLabel = legalInfo.GetComponentInChildren<TextMeshProUGUI>();
        // Rich text is enabled so any markup in the localized string is rendered.
        legalTextLabel.richText = true;

        // Used as a format pattern: argument 0 is the store name and arguments 1 to 3 are the
        // annual, quarterly and monthly prices.
        string legalText = Singleton<LocalisationManager>.Instance.GetString("Store_LegalText");

        string annualPriceText = string.Empty;
        string quarterlyPriceText = string.Empty;
        string monthlyPriceText = string.Empty;

        annualPriceText = game.IapHelper.GetPriceString("fantasy.football.manager.database.yearly_sub"); 
        quarterlyPriceText = game.IapHelper.GetPriceString("fantasy.football.manager.database.3_month_sub");
        monthlyPriceText = game.IapHelper.GetPriceString("fantasy.football.manager.database.monthly_sub");

        // Every platform other than Android gets the second store name.
        if(Application.platform == RuntimePlatform.Android) {
            legalTextLabel.text = string.Format(legalText, "Google Play", annualPriceText, quarterlyPriceText, monthlyPriceText);
        }
        else {
            legalTextLabel.text = string.Format(legalText, "iTunes", annualPriceText, quarterlyPriceText, monthlyPriceText);
        }

        StartCoroutine(ResizeLegalTextHeight_Routine(legalTextLabel));
    }

    private IEnumerator ResizeLegalTextHeight_Routine(TextMeshProUGUI legalTextLabel)
    {
        // Waits for the end of the frame so the new text is in place before it is measured.
        yield return new WaitForEndOfFrame();

        // Index 1 of the preferred values is the height; 20 units of padding are added and the
        // width is kept. Example: a preferred height of 180 makes the container 200 tall.
        float totalHeight = legalTextLabel.GetPreferredValues()[1];
        (legalInfo.transform as RectTransform).sizeDelta = new Vector2((legalInfo.transform as RectTransform).sizeDelta.x, totalHeight + 20.0f);

        // The panel is rebuilt before its parent so the parent lays out with the panel's new size.
        LayoutRebuilder.ForceRebuildLayoutImmediate(subscribePanel);

        LayoutRebuilder.ForceRebuildLayoutImmediate((subscribePanel.parent).transform as RectTransform);
    }

    private void PopulateFontLicense()
    {
        fontButton.onClick.AddListener(() => 
            {
                game.UiManager.ShowFontLicenseDialog();
            }
        );
    }

    public override void Refresh ()
    {
        base.Refresh ();

        // Refresh goes back through UiManager to show the store screen rather than updating fields
        // in place.
        game.UiManager.ShowStoreScreen();
    }

    protected override void OnDestroy ()
    {
        // Clears the listeners on every serialized button, whichever branch of
        // PopulateSubscriptionButtons ran.
        annualButton.onClick.RemoveAllListeners();
        quarterlyButton.onClick.RemoveAllListeners();
        monthlyButton.onClick.RemoveAllListeners();

        fontButton.onClick.RemoveAllListeners();

        restoreTransactionsButton.onClick.RemoveAllListeners();

        showAdsTestButton.onClick.RemoveAllListeners();
        reAddAdsTestButton.onClick.RemoveAllListeners();

        sendLogsButton.onClick.RemoveAllListeners();

        base.OnDestroy ();
    }

    public void OnSubscriptionClicked(string productId)
    {
        // The null check makes a click do nothing when there is no purchase helper.
        if(game.IapHelper != null) {
            game.IapHelper.SubscriptionButtonClicked(productId);
        }
    }

    public void OnRestoreButtonClicked()
    {
        if(game.IapHelper != null) {
            game.IapHelper.RestoreButtonClicked();
        }
    }

    private void OnShowAdsTest()
    {
        game.ShowInterstitialAd();
    }

    private void OnReAddAdsTest()
    {
        // After ads are enabled, the button label asks the user to restart the app.
        game.EnableAds();
        reAddAdsTestButton.GetComponentInChildren<TextMeshProUGUI>().text = "Reset the App!"; 
    }
}
