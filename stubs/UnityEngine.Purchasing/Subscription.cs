// Stands in for Unity IAP's subscription reader and store names. The stand-in store keeps no
// subscription records, so SubscriptionManager finds no subscription info.
using System;

namespace UnityEngine.Purchasing
{
    public enum Result { True, False, Unsupported }

    public class SubscriptionManager
    {
        /// <summary>
        /// Both arguments are ignored and no receipt is read, so even a receipt set through
        /// StandInStore gives no subscription info; Unity's manager parses the product's receipt.
        /// </summary>
        public SubscriptionManager(Product product, string introJson) { }
        public SubscriptionInfo getSubscriptionInfo() => null;
    }

    public class SubscriptionInfo
    {
        public string getProductId() => null;
        public DateTime getPurchaseDate() => default;
        public DateTime getExpireDate() => default;
        public Result isSubscribed() => Result.Unsupported;
        public Result isExpired() => Result.Unsupported;
        public Result isCancelled() => Result.Unsupported;
        public Result isFreeTrial() => Result.Unsupported;
        public Result isAutoRenewing() => Result.Unsupported;
        public TimeSpan getRemainingTime() => TimeSpan.Zero;
        public Result isIntroductoryPricePeriod() => Result.Unsupported;
        public string getIntroductoryPrice() => null;
        public TimeSpan getIntroductoryPricePeriod() => TimeSpan.Zero;
        public long getIntroductoryPricePeriodCycles() => 0;
    }

    public static class GooglePlay { public const string Name = "GooglePlay"; }
    public static class AppleAppStore { public const string Name = "AppleAppStore"; }
    public static class AmazonApps { public const string Name = "AmazonApps"; }
    public static class MacAppStore { public const string Name = "MacAppStore"; }
}
