/*
 * Bridges the Soomla store's static events into the game: every StoreEvents handler is subscribed
 * when the component is constructed, and a completed market purchase is routed by item id to the
 * matching SoomlaControl credit method. Most handlers have empty bodies, so those events are
 * received and ignored; unexpected store errors are only logged. Because the events are static,
 * subscriptions outlive the scene unless removed, and OnDestroy removes only the purchase handler.
 */
using UnityEngine;
using System.Collections.Generic;
using Soomla;
using Soomla.Store;

namespace Plugin
{
    public class StoreEventHandler : MonoBehaviour
    {
        /// <summary>
        /// Every handler is attached here to the static StoreEvents; a destroyed copy removes its
        /// purchase handler, so a purchase is paid once.
        /// </summary>
        public StoreEventHandler()
        {
            // Each constructed instance adds its own delegate to each of these static events, and
            // it stays there until removed with -=.
            StoreEvents.OnMarketPurchase += onMarketPurchase;
            StoreEvents.OnMarketRefund += onMarketRefund;
            StoreEvents.OnItemPurchased += onItemPurchased;
            StoreEvents.OnGoodEquipped += onGoodEquipped;
            StoreEvents.OnGoodUnEquipped += onGoodUnequipped;
            StoreEvents.OnGoodUpgrade += onGoodUpgrade;
            StoreEvents.OnBillingSupported += onBillingSupported;
            StoreEvents.OnBillingNotSupported += onBillingNotSupported;
            StoreEvents.OnMarketPurchaseStarted += onMarketPurchaseStarted;
            StoreEvents.OnItemPurchaseStarted += onItemPurchaseStarted;
            StoreEvents.OnCurrencyBalanceChanged += onCurrencyBalanceChanged;
            StoreEvents.OnGoodBalanceChanged += onGoodBalanceChanged;
            StoreEvents.OnMarketPurchaseCancelled += onMarketPurchaseCancelled;
            StoreEvents.OnMarketPurchaseDeferred += onMarketPurchaseDeferred;
            StoreEvents.OnRestoreTransactionsStarted += onRestoreTransactionsStarted;
            StoreEvents.OnRestoreTransactionsFinished += onRestoreTransactionsFinished;
            StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreInitialized;
            StoreEvents.OnUnexpectedStoreError += onUnexpectedStoreError;
            StoreEvents.OnIabServiceStarted += onIabServiceStarted;
            StoreEvents.OnIabServiceStopped += onIabServiceStopped;
        }

        void OnDestroy()
        {
            // Only the purchase handler is removed, which is enough to keep a destroyed copy from
            // crediting gems again; the other handlers stay attached but do nothing.
            StoreEvents.OnMarketPurchase -= onMarketPurchase;
        }

        public void onUnexpectedStoreError(int errorCode)
        {
            // Logs the numeric code under a fixed tag; no retry or message reaches the player.
            SoomlaUtils.LogError("ExampleEventHandler", "error with code: " + errorCode);
        }

        /// <summary>
        /// Payload and extra data are ignored; only the item id picks the credit.
        /// </summary>
        public void onMarketPurchase(PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra)
        {
            // Independent ifs compare against each pack's item id, which StoreItem sets from
            // SoomlaControl's distinct product constants, so at most one branch runs; e.g. an id
            // equal to PRODUCT_02's credits 50 gems. The No Ads good shares PRODUCT_ID_05 and so
            // lands in the empty pack-05 method.
            if (pvi.ItemId == StoreItem.PRODUCT_01.ItemId)
            {
                SoomlaControl.instance.OnMarketPurchaseSuccessPRODUCT_01();
            }

            if (pvi.ItemId == StoreItem.PRODUCT_02.ItemId)
            {
                SoomlaControl.instance.OnMarketPurchaseSuccessPRODUCT_02();
            }

            if (pvi.ItemId == StoreItem.PRODUCT_03.ItemId)
            {
                SoomlaControl.instance.OnMarketPurchaseSuccessPRODUCT_03();
            }

            if (pvi.ItemId == StoreItem.PRODUCT_04.ItemId)
            {
                SoomlaControl.instance.OnMarketPurchaseSuccessPRODUCT_04();
            }

            if (pvi.ItemId == StoreItem.PRODUCT_05.ItemId)
            {
                SoomlaControl.instance.OnMarketPurchaseSuccessPRODUCT_05();
            }
        }

        public void onMarketRefund(PurchasableVirtualItem pvi)
        {

        }

        public void onItemPurchased(PurchasableVirtualItem pvi, string payload)
        {

        }

        public void onGoodEquipped(EquippableVG good)
        {

        }

        public void onGoodUnequipped(EquippableVG good)
        {

        }

        public void onGoodUpgrade(VirtualGood good, UpgradeVG currentUpgrade)
        {

        }

        public void onBillingSupported()
        {

        }

        public void onBillingNotSupported()
        {

        }

        public void onMarketPurchaseStarted(PurchasableVirtualItem pvi)
        {

        }

        public void onItemPurchaseStarted(PurchasableVirtualItem pvi)
        {

        }

        public void onMarketPurchaseCancelled(PurchasableVirtualItem pvi)
        {

        }

        public void onMarketPurchaseDeferred(PurchasableVirtualItem pvi, string payload)
        {

        }

        public void onCurrencyBalanceChanged(VirtualCurrency virtualCurrency, int balance, int amountAdded)
        {

        }

        public void onGoodBalanceChanged(VirtualGood good, int balance, int amountAdded)
        {

        }

        public void onRestoreTransactionsStarted()
        {

        }

        public void onRestoreTransactionsFinished(bool success)
        {

        }

        public void onVerificationStarted(PurchasableVirtualItem pvi)
        {

        }

        public void onSoomlaStoreInitialized()
        {

        }

        public void onIabServiceStarted()
        {

        }

        public void onIabServiceStopped()
        {

        }
    }
}
