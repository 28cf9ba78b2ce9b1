// Stands in for Unity IAP's receipt validation. A receipt is checked against the Tangle data; the
// Tangle classes hold no key, so no receipt can be verified and Validate always refuses.
using System;

namespace UnityEngine.Purchasing.Security
{
    public static class GooglePlayTangle { public static byte[] Data() => new byte[0]; }
    public static class AppleTangle { public static byte[] Data() => new byte[0]; }
    public static class UnityChannelTangle { public static byte[] Data() => new byte[0]; }

    public class IAPSecurityException : Exception
    {
        public IAPSecurityException(string message) : base(message) { }
    }

    public interface IPurchaseReceipt
    {
        string productID { get; }
        DateTime purchaseDate { get; }
        string transactionID { get; }
    }

    public class GooglePlayReceipt : IPurchaseReceipt
    {
        public string productID { get; }
        public DateTime purchaseDate { get; }
        public string transactionID { get; }
        public int purchaseState { get; }
    }

    public class AppleInAppPurchaseReceipt : IPurchaseReceipt
    {
        public string productID { get; }
        public DateTime purchaseDate { get; }
        public string transactionID { get; }
        public string originalTransactionIdentifier { get; }
        public DateTime subscriptionExpirationDate { get; }
        public DateTime cancellationDate { get; }
        public int quantity { get; }
    }

    public class CrossPlatformValidator
    {
        readonly byte[] googleKey, appleRoot, unityChannelKey;

        /// <summary>
        /// appId is ignored here, while Unity's validator checks the receipt's bundle identifier
        /// against the one it is given.
        /// </summary>
        public CrossPlatformValidator(byte[] googleKey, byte[] appleRoot, byte[] unityChannelKey, string appId)
        {
            this.googleKey = googleKey;
            this.appleRoot = appleRoot;
            this.unityChannelKey = unityChannelKey;
        }

        public IPurchaseReceipt[] Validate(string receipt)
        {
            if (googleKey.Length == 0 && appleRoot.Length == 0 && unityChannelKey.Length == 0)
                throw new IAPSecurityException("no key to check the receipt's signature against");
            throw new IAPSecurityException("the receipt's signature cannot be verified");
        }
    }
}
