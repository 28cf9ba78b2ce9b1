/*
 * Manages in-app subscriptions with Unity IAP and turns the outcome into the game's ads-on or
 * ads-off state and into saved preference values. Init registers three subscription products and
 * starts the store, which calls back into OnInitialized or OnInitializeFailed. OnInitialized first
 * asks RefreshSubscriptionManager for an active subscription. If none is found, it falls back to
 * checking raw receipts with HasValidReceipt. ProcessPurchase checks each new purchase with the
 * shared CrossPlatformValidator, then runs the same refresh. The price, title and saving helpers,
 * plus the purchase and restore buttons, all read the controller, which is only set once
 * initialization succeeds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;

/// <summary>
/// Registered as the store listener in Init, so the purchasing library calls its OnInitialized,
/// OnInitializeFailed, ProcessPurchase and OnPurchaseFailed methods. Init must run before anything
/// else here.
/// </summary>
public class IAPHelper : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// These three identifiers are the only products added to the catalog. ProcessPurchase matches
    /// against them before removing ads, and GetSavingString uses the monthly one as the base for
    /// its comparison.
    /// </summary>
    private const string MONTHLY_SUB = "fantasy.football.manager.database.monthly_sub";
    private const string THREE_MONTH_SUB = "fantasy.football.manager.database.3_month_sub";
    private const string YEARLY_SUB = "fantasy.football.manager.database.yearly_sub";

    /// <summary>
    /// Stays null until OnInitialized runs. SubscriptionButtonClicked checks for null, but the
    /// price and name getters dereference it directly.
    /// </summary>
    private IStoreController controller;
    private IExtensionProvider extensions;
    /// <summary>
    /// This and the following extension fields are all filled in OnInitialized from the same
    /// extension provider.
    /// </summary>
    private IUnityChannelExtensions unityChannelExtensions;
    private IAppleExtensions appleExtensions;
    private IAppleConfiguration appleConfig;
    private IGooglePlayStoreExtensions googlePlayStoreExtensions;
    private ITransactionHistoryExtensions transactionHistoryExtensions;
    /// <summary>
    /// Computed once in Init. RestoreButtonClicked uses it to choose between the Google Play
    /// restore path and the Apple one.
    /// </summary>
    private bool isGooglePlayStoreSelected;

    private Game game;

    /// <summary>
    /// Created in Init and shared by HasValidReceipt and ProcessPurchase to check receipts locally.
    /// </summary>
    private CrossPlatformValidator validator;

    /// <summary>
    /// Stores the game reference, builds the catalog and starts asynchronous initialization. The
    /// result arrives later through OnInitialized or OnInitializeFailed, not when this method
    /// returns.
    /// </summary>
    public void Init(Game game)
    {
        SeltadexDebug.Log("IAPHelper:Init");

        this.game = game;

        var module = StandardPurchasingModule.Instance();
        // True only for an Android build whose selected store is Google Play. Any other Android
        // store leaves this false, so restores on that store go through the Apple extension
        // branch.
        isGooglePlayStoreSelected = Application.platform == RuntimePlatform.Android && module.appStore == AppStore.GooglePlay;

        SeltadexDebug.Log("IAPHelper:Platform: " + Application.platform + ", App Store: " + module.appStore + ", Google Play Store? " + isGooglePlayStoreSelected);

        var builder = ConfigurationBuilder.Instance(module);

        builder.AddProduct(MONTHLY_SUB, ProductType.Subscription);
        builder.AddProduct(THREE_MONTH_SUB, ProductType.Subscription);
        builder.AddProduct(YEARLY_SUB, ProductType.Subscription);

        // The validator is built from the store key data and this app's identifier, so receipts
        // are checked against this application.
        validator = new CrossPlatformValidator(GooglePlayTangle.Data(), AppleTangle.Data(), UnityChannelTangle.Data(), Application.identifier);

        appleConfig = builder.Configure<IAppleConfiguration>();
        // Must be the last step, because the builder needs to be fully configured before the store
        // starts.
        UnityEngine.Purchasing.UnityPurchasing.Initialize(this, builder);
    }

    /// <summary>
    /// Called by the purchasing library once products are fetched. It caches the controller and
    /// extensions, then decides whether ads stay off. The subscription manager result wins. If it
    /// finds nothing, any product whose receipt passes HasValidReceipt still counts as owned.
    /// </summary>
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        SeltadexDebug.Log("IAPHelper:OnInitialized");

        this.controller = controller;
        this.extensions = extensions;
        this.unityChannelExtensions = extensions.GetExtension<IUnityChannelExtensions>();
        this.appleExtensions = extensions.GetExtension<IAppleExtensions>();
        this.googlePlayStoreExtensions = extensions.GetExtension<IGooglePlayStoreExtensions>();
        this.transactionHistoryExtensions = extensions.GetExtension<ITransactionHistoryExtensions>();

        // Deferred Apple purchases are only logged by OnDeferred and change no state.
        appleExtensions.RegisterPurchaseDeferredListener(OnDeferred);
       
        SeltadexDebug.Log("IAPHelper:Checking valid subscription with Subscription Manager...");

        // Writes removedAds, currentSubscription and activeFreeTrial to preferences as a side
        // effect, unless it throws internally.
        bool removedAds = RefreshSubscriptionManager();

        SeltadexDebug.Log("IAPHelper: After Subscription Manager. Found valid subscription? " + removedAds);

        // Fallback path. It clears the subscription id and free-trial flag that the refresh may
        // have set, then scans every product's receipt. Here removedAds is only ever set to true;
        // if no receipt passes, the value written by the refresh stays.
        if (!removedAds)
        {
            Game.userData.preferencesData.currentSubscription = string.Empty;
            Game.userData.preferencesData.activeFreeTrial = Result.Unsupported;

            SeltadexDebug.Log("IAPHelper:Iterating all products in Android");

            // Runs on every platform. If several products have passing receipts, the last one
            // iterated becomes currentSubscription.
            foreach (var product in this.controller.products.all)
            {
                SeltadexDebug.Log("IAPHelper:Product: " + product.metadata.localizedTitle + ", Price: " + product.metadata.localizedPriceString + ", Definition.Id: " + product.definition.id);

                if (product.receipt != null && HasValidReceipt(product.receipt))
                {
                    SeltadexDebug.Log("IAPHelper:Found product with Receipt: " + product.receipt);

                    removedAds = true;

                    Game.userData.preferencesData.removedAds = true;
                    Game.userData.preferencesData.currentSubscription = product.definition.id;
                }
            }
        }

        // Either branch changes the game's ad state, so a later restore or purchase must run the
        // matching branch again to change it back.
        if (removedAds)
        {
            game.RemoveAds();
            SeltadexDebug.Log("IAPHelper:OnInitialized - valid subscription found. Unlocking content! Current subscription: " + Game.userData.preferencesData.currentSubscription);
        }
        else
        {
            game.EnableAds();
            SeltadexDebug.Log("IAPHelper:OnInitialized - no valid subscription found. Locked content!");
        }

        //Log Session Open
        Singleton<PrismHelper>.Instance.PostToPrism(
            new SeltadexSessionOpenLogger(
                Singleton<LocalisationManager>.Instance.GetLanguageName(Game.userData.preferencesData.language, false)
            ));
    }

    //Subscription rules:
    //Only products bought through 1.19 or later can use this class
    public bool RefreshSubscriptionManager()
    {
        // Scans the available products for an active subscription using SubscriptionManager. It
        // records the result in preferences and returns whether ads should be removed. A product
        // counts only if it is available, has a receipt, is a subscription, passes
        // CheckIfProductIsAvailableForSubscriptionManager, and reports isSubscribed as
        // Result.True.
        SeltadexDebug.Log("IAPHelper:RefreshSubscriptionManager");
        // These defaults are what gets written to preferences when nothing qualifies: ads on,
        // empty subscription id, free trial Unsupported.
        bool removeAds = false;
        var currentSubscription = "";
        var activeFreeTrial = Result.Unsupported;

        try
        {
            // Introductory price data keyed by store-specific product id. It is only used to look
            // up intro_json below, where a null dictionary or a missing key gives null.
            var introductory_info_dict = appleExtensions.GetIntroductoryPriceDictionary();

            SeltadexDebug.Log("IAPHelper:Available items:");

            foreach (var item in controller.products.all)
            {
                // Products the store reports as unavailable are skipped entirely and never logged.
                if (item.availableToPurchase)
                {
                    SeltadexDebug.Log(string.Join(" - ",
                        new[]
                        {
                                item.metadata.localizedTitle,
                                item.metadata.localizedDescription,
                                item.metadata.isoCurrencyCode,
                                item.metadata.localizedPrice.ToString(),
                                item.metadata.localizedPriceString,
                                item.transactionID,
                                item.receipt
                        }));

                    if (item.receipt != null)
                    {
                        if (item.definition.type == ProductType.Subscription)
                        {
                            if (CheckIfProductIsAvailableForSubscriptionManager(item.receipt))
                            {
                                SeltadexDebug.Log("IAPHelper:checkIfProductIsAvailableForSubscriptionManager WAS TRUE!");

                                string intro_json = (introductory_info_dict == null || !introductory_info_dict.ContainsKey(item.definition.storeSpecificId)) ? null : introductory_info_dict[item.definition.storeSpecificId];
                                var p = new SubscriptionManager(item, intro_json);
                                if (p != null)
                                {
                                    SeltadexDebug.Log("IAPHelper:Trying to get Subscription Info...");

                                    // When info is null, the product is simply passed over and the
                                    // defaults stand.
                                    var info = p.getSubscriptionInfo();

                                    if (info != null)
                                    {
                                        PrintSubscriptionProductInfo(info);

                                        SeltadexDebug.Log("IAPHelper:Subscription Info. Checking if is Subscribed...");

                                        // Result has True, False and Unsupported values, and only
                                        // True qualifies. If more than one product qualifies, the
                                        // last one overwrites currentSubscription and
                                        // activeFreeTrial.
                                        if (info.isSubscribed() == Result.True)
                                        {
                                            removeAds = true;
                                            currentSubscription = info.getProductId();
                                            activeFreeTrial = info.isFreeTrial();
                                            SeltadexDebug.Log("IAPHelper:Valid subscription found! ProductId: " + currentSubscription + ", ActiveFreeTrial? " + activeFreeTrial);
                                        }
                                    }
                                    else
                                    {
                                        SeltadexDebug.Log("IAPHelper:Subscription Info is NULL.");
                                    }
                                }
                                else
                                {
                                    SeltadexDebug.Log("IAPHelper:Subscription Manager is NULL.");
                                }
                            }
                            else
                            {
                                SeltadexDebug.Log("IAPHelper:This product is not available for SubscriptionManager class, only products that are purchase by 1.19+ SDK can use this class.");
                            }
                        }
                        else
                        {
                            SeltadexDebug.Log("IAPHelper:This product is not a subscription product");
                        }
                    }
                    else
                    {
                        SeltadexDebug.Log("IAPHelper:This product doesn't have a valid receipt");
                    }
                }
            }

            // Reached only when the whole loop finishes. If anything above throws, preferences
            // keep their previous values and the method returns whatever removeAds held at that
            // moment.
            Game.userData.preferencesData.removedAds = removeAds;
            Game.userData.preferencesData.currentSubscription = currentSubscription;
            Game.userData.preferencesData.activeFreeTrial = activeFreeTrial;
        }
        catch (System.Exception e)
        {
            SeltadexDebug.Log("IAPHelper:RefreshSubscriptionManager threw an exception:");
            SeltadexDebug.Log(e.ToString());
        }

        return removeAds;

    }

    /// <summary>
    /// Fallback ownership check used by OnInitialized. On platforms without local validation, any
    /// receipt passes. Otherwise the receipt must validate and contain either a Google Play entry
    /// or an Apple entry whose expiry is still ahead.
    /// </summary>
    private bool HasValidReceipt(string receipt)
    {
        var module = StandardPurchasingModule.Instance();
        // Same platform test as in ProcessPurchase. Android on a store other than Google Play, and
        // every other runtime platform not listed, return true without any check.
        if (!(Application.platform == RuntimePlatform.Android && module.appStore == AppStore.GooglePlay || Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.tvOS))
        {
            return true;
        }

        try
        {
            // Validate throws when the receipt is malformed or fails its signature check. That
            // exception is caught below and the method returns false.
            foreach (var productReceipt in validator.Validate(receipt))
            {
                // A Google Play entry is accepted as soon as it validates. Its dates are not
                // inspected here.
                if (productReceipt is GooglePlayReceipt)
                {
                    return true;
                }

                AppleInAppPurchaseReceipt apple = productReceipt as AppleInAppPurchaseReceipt;
                // Expiry is compared with the current time in UTC. For example, an entry expiring
                // one minute ago fails, and the loop moves on to the next entry.
                if (apple != null && apple.subscriptionExpirationDate > DateTime.Now.ToUniversalTime())
                {
                    return true;
                }
            }
        }
        catch (Exception e)
        {
            SeltadexDebug.Log("IAPHelper:Invalid receipt. Exception: " + e);
        }

        return false;
    }

    /// <summary>
    /// Decides whether SubscriptionManager can be used for a receipt. The receipt must be a JSON
    /// object with Store and Payload strings. For Google Play, three nested JSON layers must end in
    /// a developerPayload object that holds both trial fields. Any parse or cast failure is caught
    /// and returns false.
    /// </summary>
    private bool CheckIfProductIsAvailableForSubscriptionManager(string receipt)
    {
        SeltadexDebug.Log("IAPHelper:checkIfProductIsAvailableForSubscriptionManager RECEIPT: " + receipt);

        try
        {
            SeltadexDebug.Log("IAPHelper:Decoding JSON receipt...");

            // If the receipt is not a JSON object, this cast throws InvalidCastException, which
            // the catch turns into false.
            var receipt_wrapper = (Dictionary<string, object>)MiniJson.JsonDecode(receipt);
            if (receipt_wrapper == null)
            {
                SeltadexDebug.Log("IAPHelper:receipt_wrapper IS NULL. RETURN FALSE");
                return false;
            }

            if (!receipt_wrapper.ContainsKey("Store") || !receipt_wrapper.ContainsKey("Payload"))
            {
                SeltadexDebug.Log("The product receipt does not contain enough information");
                return false;
            }

            // A non-string value under either key throws on these casts and also ends in the
            // catch.
            var store = (string)receipt_wrapper["Store"];
            var payload = (string)receipt_wrapper["Payload"];

            if (store == null || payload == null)
            {
                SeltadexDebug.Log("IAPHelper:store or payload ARE NULL. RETURN FALSE");
                return false;
            }

            if (payload != null)
            {
                switch (store)
                {
                    // Google Play payload layers run in this order: the Payload string, then its
                    // json field, then that object's developerPayload string, each decoded in
                    // turn.
                    case GooglePlay.Name:
                        {
                            var payload_wrapper = (Dictionary<string, object>)MiniJson.JsonDecode(payload);

                            if (payload_wrapper == null)
                            {
                                SeltadexDebug.Log("IAPHelper:payload_wrapper IS NULL. RETURN FALSE");
                                return false;
                            }

                            if (!payload_wrapper.ContainsKey("json"))
                            {
                                SeltadexDebug.Log("The product receipt does not contain enough information, the 'json' field is missing");
                                return false;
                            }

                            var payloadDetails = (Dictionary<string, object>)MiniJson.JsonDecode((string)payload_wrapper["json"]);
                            if (payloadDetails == null || !payloadDetails.ContainsKey("developerPayload"))
                            {
                                SeltadexDebug.Log("The product receipt does not contain enough information, the 'developerPayload' field is missing");
                                return false;
                            }

                            var developerPayloadJSON = (string)payloadDetails["developerPayload"];

                            if (developerPayloadJSON == null)
                            {
                                SeltadexDebug.Log("IAPHelper:developerPayloadJSON IS NULL. RETURN FALSE");
                                return false;
                            }

                            var developerPayloadInfo = (Dictionary<string, object>)MiniJson.JsonDecode(developerPayloadJSON);

                            // Both keys must be present; their values are not read. A
                            // developerPayload without them means SubscriptionManager cannot be
                            // used for this receipt.
                            if (developerPayloadInfo == null || !developerPayloadInfo.ContainsKey("is_free_trial") ||
                                !developerPayloadInfo.ContainsKey("has_introductory_price_trial"))
                            {
                                SeltadexDebug.Log("The product receipt does not contain enough information, the product is not purchased using 1.19 or later");
                                return false;
                            }

                            SeltadexDebug.Log("GooglePlay. RETURN TRUE");
                            return true;
                        }
                    // These stores are accepted as soon as Store and Payload exist, without
                    // decoding the payload.
                    case AppleAppStore.Name:
                    case AmazonApps.Name:
                    case MacAppStore.Name:
                        {
                            SeltadexDebug.Log("Apple, Amazon,... RETURN TRUE");
                            return true;
                        }
                    // Any other store name, including one the library might add later, is
                    // rejected.
                    default:
                        SeltadexDebug.Log("Undefined store. RETURN FALSE");
                        return false;
                }
            }
            
        }
        catch (Exception e)
        {
            SeltadexDebug.Log("IAPHelper:Invalid Receipt JSON. Exception: " + e);
        }

        return false;
    }

    /// <summary>
    /// Logging only. It runs inside RefreshSubscriptionManager's try block, so an exception from
    /// any getter here aborts the refresh and leaves preferences unchanged.
    /// </summary>
    private void PrintSubscriptionProductInfo(SubscriptionInfo info)
    {
        SeltadexDebug.Log("IAPHelper:ITEM INFO:");
        SeltadexDebug.Log("product id is: " + info.getProductId());
        SeltadexDebug.Log("purchase date is: " + info.getPurchaseDate());
        SeltadexDebug.Log("subscription next billing date is: " + info.getExpireDate());
        SeltadexDebug.Log("is subscribed? " + info.isSubscribed().ToString());
        SeltadexDebug.Log("is expired? " + info.isExpired().ToString());
        SeltadexDebug.Log("is cancelled? " + info.isCancelled());
        SeltadexDebug.Log("product is in free trial peroid? " + info.isFreeTrial());
        SeltadexDebug.Log("product is auto renewing? " + info.isAutoRenewing());
        SeltadexDebug.Log("subscription remaining valid time until next billing date is: " + info.getRemainingTime());
        SeltadexDebug.Log("is this product in introductory price period? " + info.isIntroductoryPricePeriod());
        SeltadexDebug.Log("the product introductory localized price is: " + info.getIntroductoryPrice());
        SeltadexDebug.Log("the product introductory price period is: " + info.getIntroductoryPricePeriod());
        SeltadexDebug.Log("the number of product introductory price period cycles is: " + info.getIntroductoryPricePeriodCycles());
    }

    /// <summary>
    /// Only logs. The controller stays null, so SubscriptionButtonClicked returns false afterwards.
    /// Reasons not listed in the switch produce no log line.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Purchasing set-up unsuccessful. We encountered an unexpected
        // error in initialization. Check to see if your application is
        // properly set up with the stores.

        switch (error)
        {
            case InitializationFailureReason.AppNotKnown:
                SeltadexDebug.Log("IAPHelper:OnInitializeFailed: Is the App correctly uploaded on the relevant publisher console?");
                break;
                
            case InitializationFailureReason.PurchasingUnavailable:
                SeltadexDebug.Log("IAPHelper:OnInitializeFailed: Billing disabled.");
                break;

            case InitializationFailureReason.NoProductsAvailable:
                SeltadexDebug.Log("IAPHelper:OnInitializeFailed: No products available for purchase - check product metadata.");
                break;
        }
    }

    /// <summary>
    /// Handles each completed or restored purchase. Returning Complete tells the library the
    /// transaction is finished, including on the early null exits. On validated platforms a Google
    /// Play entry, or an Apple entry that has not expired, marks the purchase valid. The
    /// preferences are then refreshed, and ads are removed or enabled.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs eventArgs)
    {
        SeltadexDebug.Log("IAPHelper:ProcessPurchase");

        // Null arguments are acknowledged rather than left pending, so the library does not
        // deliver them again.
        if (eventArgs == null || eventArgs.purchasedProduct == null)
        {
            SeltadexDebug.Log("IAPHelper:EventArgs or PurchaseProduct are NULL");
            return PurchaseProcessingResult.Complete;
        }

        if (eventArgs.purchasedProduct.definition == null || eventArgs.purchasedProduct.receipt == null)
        {
            SeltadexDebug.Log("IAPHelper:PurchaseProduct.Definition or purchasedProduct.receipt are NULL");
            return PurchaseProcessingResult.Complete;
        }

        SeltadexDebug.Log("IAPHelper:Purchased: " + eventArgs.purchasedProduct.definition.id);

        SeltadexDebug.Log("IAPHelper:Receipt: " + eventArgs.purchasedProduct.receipt);

        //Use Validator on Google Play and Apple platforms only
        bool valid = false;
        var module = StandardPurchasingModule.Instance();
        // Only these platforms run local validation. This matches the test in HasValidReceipt.
        if (Application.platform == RuntimePlatform.Android && module.appStore == AppStore.GooglePlay || Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.tvOS)
        {
            try
            {
                SeltadexDebug.Log("IAPHelper:Validating receipt...");

                // Validate either returns the receipt's entries or throws IAPSecurityException.
                // Other exception types are not caught here and leave this method.
                var result = validator.Validate(eventArgs.purchasedProduct.receipt);
                SeltadexDebug.Log("IAPHelper:Receipt is valid. Contents:");
                foreach (var productReceipt in result)
                {
                    SeltadexDebug.Log("IAPHelper:Receipt Info:");
                    SeltadexDebug.Log(productReceipt.productID);
                    SeltadexDebug.Log(productReceipt.purchaseDate.ToString());
                    SeltadexDebug.Log(productReceipt.transactionID);

                    GooglePlayReceipt google = productReceipt as GooglePlayReceipt;
                    if (null != google)
                    {
                        SeltadexDebug.Log("IAPHelper:Google Receipt");
                        SeltadexDebug.Log(google.purchaseState.ToString());
                        // A Google Play entry sets valid whatever its purchaseState is. The state
                        // is only logged.
                        valid = true;
                    }

                    AppleInAppPurchaseReceipt apple = productReceipt as AppleInAppPurchaseReceipt;
                    if (null != apple)
                    {
                        SeltadexDebug.Log("IAPHelper:Apple Receipt");
                        SeltadexDebug.Log(apple.originalTransactionIdentifier);
                        SeltadexDebug.Log(apple.subscriptionExpirationDate.ToString());
                        SeltadexDebug.Log(apple.cancellationDate.ToString());
                        SeltadexDebug.Log(apple.quantity.ToString());

                        // Each Apple entry is judged separately, and one unexpired entry is
                        // enough. For example, a receipt with one expired and one current entry is
                        // still valid.
                        bool currentSubscriptionValid = apple.subscriptionExpirationDate > DateTime.Now.ToUniversalTime();
                        if (currentSubscriptionValid)
                        {
                            valid = true;
                        }
                        else
                        {
                            SeltadexDebug.Log("Subscription has expired! " + apple.subscriptionExpirationDate.ToShortDateString());
                        }
                    }
                }
            }
            catch (IAPSecurityException reason)
            {
                // A failed security check enables ads and completes the transaction, so the store
                // does not offer it again.
                SeltadexDebug.Log("IAPHelper:Invalid receipt, locking content. Exception: " + reason);
                game.EnableAds();
                return PurchaseProcessingResult.Complete;
            }
        }

        // Runs whether or not the purchase validated, so preferences always reflect the latest
        // store state. Its return value is not used; ad state is decided by valid below.
        RefreshSubscriptionManager();

        if (valid)
        {
            // Only the three known subscription ids remove ads, and only when game.AdsHelper tests
            // true. Any other id completes without changing the ad state.
            switch (eventArgs.purchasedProduct.definition.id)
            {
                case MONTHLY_SUB:
                case THREE_MONTH_SUB:
                case YEARLY_SUB:
                    {
                        if(game.AdsHelper)
                        {
                            game.RemoveAds();
                        }
                        break;
                    }
            }

            SeltadexDebug.Log("IAPHelper:ProcessPurchase - complete.");
        }
        else
        {
            game.EnableAds();
            SeltadexDebug.Log("IAPHelper:ProcessPurchase - no valid subscription found. Locked content!");
        }

        // The current screen is redrawn on every path that reaches here, so the UI picks up the
        // new preference values.
        game.UiManager.GetCurrentScreen().Refresh();

        return PurchaseProcessingResult.Complete;
    }

    /// <summary>
    /// Logs diagnostics only. It does not change preferences or ad state, including for
    /// DuplicateTransaction.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        SeltadexDebug.Log("IAPHelper:OnPurchaseFailed: " + product.definition.id + " reason = " + reason);
        SeltadexDebug.Log("Store specific error code: " + transactionHistoryExtensions.GetLastStoreSpecificPurchaseErrorCode());

        if (transactionHistoryExtensions.GetLastPurchaseFailureDescription() != null)
        {
            SeltadexDebug.Log("Purchase failure description message: " + transactionHistoryExtensions.GetLastPurchaseFailureDescription().message);
        }

        // The Unity Channel error string is parsed with JsonUtility into the serializable classes
        // defined at the end of this class. Only a result with purchaseInfo present is logged.
        var unityChannelLastError = unityChannelExtensions.GetLastPurchaseError();
        var unityChannelError = JsonUtility.FromJson<UnityChannelPurchaseError>(unityChannelLastError);
        if (unityChannelError != null && unityChannelError.purchaseInfo != null)
        {
            var unityChannelInfo = unityChannelError.purchaseInfo;
            var LogMessage = string.Format("UnityChannel purchaseInfo: productCode = {0}, gameOrderId = {1}, orderQueryToken = {2}",
                unityChannelInfo.productCode,
                unityChannelInfo.gameOrderId,
                unityChannelInfo.orderQueryToken);
            SeltadexDebug.Log(LogMessage);
        }

        switch (reason)
        {
            // The purchase failed because the store determined that the purchase
            // was a duplicate. Unlock the asset or item associated with this
            // product.
            case PurchaseFailureReason.DuplicateTransaction:
                SeltadexDebug.Log("Duplicate transaction detected, unlock this item because it's already purchased");
                break;

            // The purchase failed, because the user has cancelled it
            case PurchaseFailureReason.UserCancelled:
                SeltadexDebug.Log("User cancelled purchase");
                break;

            default:
                // The purchase failed
                if (reason == PurchaseFailureReason.Unknown)
                {
                    // This is the error message that frequently appears on iOS devices when they have not been set up as a test device,
                    // or signed out of the main iCloud.
                    SeltadexDebug.Log("Device may need adding to testing sandbox area?");
                }
                break;
        }
    }

    /// <summary>
    /// Needs OnInitialized to have run, because controller is null before then. An unknown id
    /// returns an empty string.
    /// </summary>
    public string GetNameString(string id)
    {
        var product = controller.products.WithID(id);
        if (product != null)
        {
            return product.metadata.localizedTitle;
        }

        return string.Empty;
    }

    /// <summary>
    /// Same precondition as GetNameString. It returns the store-formatted price text, or an empty
    /// string for an unknown id.
    /// </summary>
    public string GetPriceString(string id)
    {
        var product = controller.products.WithID(id);
        if (product != null)
        {
            return product.metadata.localizedPriceString;
        }

        return string.Empty;
    }

    /// <summary>
    /// An unknown id returns zero, and GetSavingString's arithmetic relies on that zero.
    /// </summary>
    public decimal GetPrice(string id)
    {
        var product = controller.products.WithID(id);
        if (product != null)
        {
            return product.metadata.localizedPrice;
        }

        return new decimal(0);
    }

    /// <summary>
    /// Returns a localized "save N%" label comparing a plan with paying monthly for a year. For
    /// example, with monthly at 5 and yearly at 40: the base is 60 and the saving is (1 - 40/60) *
    /// 100 = 33.3, shown as 33.
    /// </summary>
    public string GetSavingString(string id)
    {
        var product = controller.products.WithID(id);
        if (product != null)
        {
            // If the monthly price is zero or the monthly product is missing, this base is zero
            // and the decimal division below throws DivideByZeroException.
            var yearMonthPrice = GetPrice(MONTHLY_SUB) * 12;
            var price = GetPrice(id);
            if (id == THREE_MONTH_SUB) // THREE_MONTH_SUB represents a quarterly cost, so convert this to a yearly price
            {
                // The quarterly price is scaled to a year. For example, 12 becomes 48, and against
                // a base of 60 gives (1 - 0.8) * 100 = 20.
                price *= 4;
            }
            // The cast to int truncates toward zero, so 33.9 shows as 33. A plan dearer than
            // twelve months gives a negative value. Passing MONTHLY_SUB itself gives 0.
            var saving = ((1 - (price / yearMonthPrice)) * 100);

            var savingString = string.Format(Singleton<LocalisationManager>.Instance.GetString("Store_SaveMoney") + " {0}%", (int)saving);
            return savingString;
        }

        return string.Empty;
    }


    /// <summary>
    /// Callback for both restore paths. It only logs and redraws the current screen.
    /// </summary>
    public void OnTransactionsRestored(bool success)
    {
        SeltadexDebug.Log("IAPHelper:OnTransactionsRestored. Success: " + success);
        game.UiManager.GetCurrentScreen().Refresh();
    }

    /// <summary>
    /// Registered in OnInitialized for Apple purchases that are waiting on approval. It only logs,
    /// so content stays locked until ProcessPurchase runs for the product.
    /// </summary>
    private void OnDeferred(Product item)
    {
        Debug.Log("IAPHelper:OnDeferred: " + item.definition.id);
    }

    /// <summary>
    /// Returns true once a purchase has been started, not when it succeeds. The outcome arrives
    /// later through ProcessPurchase or OnPurchaseFailed.
    /// </summary>
    public bool SubscriptionButtonClicked(string productId)
    {
        SeltadexDebug.Log("IAPHelper:SubscriptionButtonClicked");

        if (controller == null)
        {
            SeltadexDebug.Log("IAPHelper:Purchasing is not initialized");
            return false;
        }

        if (controller.products.WithID(productId) == null)
        {
            SeltadexDebug.Log("IAPHelper:No product has id " + productId);
            return false;
        }

        controller.InitiatePurchase(productId);

        return true;
    }

    /// <summary>
    /// Uses the Google Play extension only when Google Play was detected in Init. Every other
    /// platform and store goes through the Apple extension. Both report back to
    /// OnTransactionsRestored.
    /// </summary>
    public void RestoreButtonClicked()
    {
        SeltadexDebug.Log("IAPHelper:RestoreButtonClicked");

        if (isGooglePlayStoreSelected)
        {
            SeltadexDebug.Log("IAPHelper:GOOGLE RestoreTransactions");
            googlePlayStoreExtensions.RestoreTransactions(OnTransactionsRestored);
        }
        else
        {
            SeltadexDebug.Log("IAPHelper:APPLE RestoreTransactions");
            appleExtensions.RestoreTransactions(OnTransactionsRestored);
        }
    }

    /// <summary>
    /// Serializable so JsonUtility can fill it in OnPurchaseFailed. The field names must match the
    /// keys in the Unity Channel error JSON, otherwise they stay null.
    /// </summary>
    [Serializable]
    public class UnityChannelPurchaseError
    {
        public string error;
        public UnityChannelPurchaseInfo purchaseInfo;
    }

    /// <summary>
    /// Nested inside the error object under purchaseInfo, and filled by the same JsonUtility call;
    /// its fields are only logged.
    /// </summary>
    [Serializable]
    public class UnityChannelPurchaseInfo
    {
        public string productCode;
        public string gameOrderId;
        public string orderQueryToken;
    }
}
