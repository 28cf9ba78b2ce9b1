// Stands in for Unity IAP's store extensions: no deferred purchases, no introductory prices, no
// errors on record, and a restore that finds nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public interface IStoreExtension { }
    public interface IStoreConfiguration { }
    public interface IAppleConfiguration : IStoreConfiguration { }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IAppleExtensions : IStoreExtension
    {
        void RegisterPurchaseDeferredListener(Action<Product> callback);
        Dictionary<string, string> GetIntroductoryPriceDictionary();
        void RestoreTransactions(Action<bool> callback);
    }

    public interface IGooglePlayStoreExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public interface IUnityChannelExtensions : IStoreExtension
    {
        string GetLastPurchaseError();
    }

    public enum StoreSpecificPurchaseErrorCode { Unknown }

    public class PurchaseFailureDescription
    {
        public string message { get; set; }
    }

    public interface ITransactionHistoryExtensions : IStoreExtension
    {
        StoreSpecificPurchaseErrorCode GetLastStoreSpecificPurchaseErrorCode();
        PurchaseFailureDescription GetLastPurchaseFailureDescription();
    }

    class StandInExtensions : IExtensionProvider, IAppleExtensions, IGooglePlayStoreExtensions,
        IUnityChannelExtensions, ITransactionHistoryExtensions, IAppleConfiguration
    {
        public static readonly StandInExtensions Instance = new StandInExtensions();

        public T GetExtension<T>() where T : IStoreExtension => (T)(object)this;
        public void RegisterPurchaseDeferredListener(Action<Product> callback) { }
        public Dictionary<string, string> GetIntroductoryPriceDictionary() => new Dictionary<string, string>();
        /// <summary>
        /// Unlike a real store's restore, which passes each restored purchase to ProcessPurchase,
        /// this reports no purchases, not even ones set with StandInStore.SetPurchased, and only
        /// reports success a frame later.
        /// </summary>
        public void RestoreTransactions(Action<bool> callback)
        {
            Console.WriteLine("[IAP] restore asked: nothing to restore");
            Later.Run(() => callback(true));
        }
        public string GetLastPurchaseError() => "{}";
        public StoreSpecificPurchaseErrorCode GetLastStoreSpecificPurchaseErrorCode() => StoreSpecificPurchaseErrorCode.Unknown;
        public PurchaseFailureDescription GetLastPurchaseFailureDescription() => null;
    }
}
