// Stand-in for the Soomla store plug-in (billing): store events, store start-up, market purchases that answer unpaid.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Soomla
{
    public static class SoomlaUtils
    {
        public static void LogError(string tag, string message)
        {
            Debug.LogError(tag + ": " + message);
        }
    }
}

namespace Soomla.Store
{
    public interface IStoreAssets
    {
        VirtualGood[] GetGoods();
        VirtualCurrencyPack[] GetCurrencyPacks();
    }

    public static class StoreEvents
    {
        public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
        public static Action<PurchasableVirtualItem> OnMarketRefund;
        public static Action<PurchasableVirtualItem, string> OnItemPurchased;
        public static Action<EquippableVG> OnGoodEquipped;
        public static Action<EquippableVG> OnGoodUnEquipped;
        public static Action<VirtualGood, UpgradeVG> OnGoodUpgrade;
        public static Action OnBillingSupported;
        public static Action OnBillingNotSupported;
        public static Action<PurchasableVirtualItem> OnMarketPurchaseStarted;
        public static Action<PurchasableVirtualItem> OnItemPurchaseStarted;
        public static Action<VirtualCurrency, int, int> OnCurrencyBalanceChanged;
        public static Action<VirtualGood, int, int> OnGoodBalanceChanged;
        public static Action<PurchasableVirtualItem> OnMarketPurchaseCancelled;
        public static Action<PurchasableVirtualItem, string> OnMarketPurchaseDeferred;
        public static Action OnRestoreTransactionsStarted;
        public static Action<bool> OnRestoreTransactionsFinished;
        public static Action OnSoomlaStoreInitialized;
        public static Action<int> OnUnexpectedStoreError;
        public static Action OnIabServiceStarted;
        public static Action OnIabServiceStopped;
    }

    public static class SoomlaStore
    {
        internal static IStoreAssets assets;
        internal static bool marketPaid;

        public static void Initialize(IStoreAssets storeAssets)
        {
            assets = storeAssets;
            StoreEvents.OnSoomlaStoreInitialized?.Invoke();
        }

        // Stand-in only: a test's own call makes the market answer paid.
        public static void SetMarketPaid(bool paid)
        {
            marketPaid = paid;
        }
    }

    public static class StoreInventory
    {
        /// <summary>
        /// This stub never contacts a market. Each purchase starts and then ends as cancelled,
        /// unless SetMarketPaid(true) was called, in which case it completes with an empty receipt
        /// and payload. In Soomla the outcome comes from the platform's billing service.
        /// </summary>
        public static void BuyItem(string itemId)
        {
            PurchasableVirtualItem item = Enumerable.Concat<PurchasableVirtualItem>(SoomlaStore.assets.GetCurrencyPacks(), SoomlaStore.assets.GetGoods())
                .First(i => i.ItemId == itemId);
            StoreEvents.OnMarketPurchaseStarted?.Invoke(item);
            if (SoomlaStore.marketPaid)
                StoreEvents.OnMarketPurchase?.Invoke(item, "", new Dictionary<string, string>());
            else
                StoreEvents.OnMarketPurchaseCancelled?.Invoke(item);
        }
    }
}
