using System.Collections.Generic;
using Soomla.Store;

namespace Plugin
{
    /// <summary>
    /// This class defines our game's economy, which includes virtual goods, virtual
    /// currencies and currency packs, and virtual categories.
    /// </summary>
    public class StoreItem : IStoreAssets
    {
        /** Static Final Members **/

        public const string APPGAME_CURRENCY_ITEM_ID = "currency_appgame";

        /** Static Members **/

        // Virtual Currencies

        public static VirtualCurrency APPGAME_CURRENCY = new VirtualCurrency(
            "Muffins",                                                       // Name
            string.Empty,                                                    // Description
            APPGAME_CURRENCY_ITEM_ID                                         // Item ID
        );

        // Currency Packs

        public static VirtualCurrencyPack PRODUCT_01 = new VirtualCurrencyPack(
            "name 01",                                                   // Name
            "des name 01",                                                   // Description
            SoomlaControl.PRODUCT_ID_01,                                                    // Item ID
            99,                                                            // Number of currencies in the pack
            APPGAME_CURRENCY_ITEM_ID,                                    // The currency associated with this pack
            new PurchaseWithMarket(SoomlaControl.PRODUCT_ID_01, 0.99)                       // Purchase type and price
        );

        /// <summary>
        /// Packs differ only in id and price. Each lists 99 units of APPGAME_CURRENCY, while the
        /// gems a player gets come from SoomlaControl: 20 for 01, 50 for 02, 100 for 03.
        /// </summary>
        public static VirtualCurrencyPack PRODUCT_02 = new VirtualCurrencyPack(
            "name 02",                                                   // Name
            "des name 02",                                                   // Description
            SoomlaControl.PRODUCT_ID_02,                                                    // Item ID
            99,                                                            // Number of currencies in the pack
            APPGAME_CURRENCY_ITEM_ID,                                    // The currency associated with this pack
            new PurchaseWithMarket(SoomlaControl.PRODUCT_ID_02, 1.99)                       // Purchase type and price
        );

        public static VirtualCurrencyPack PRODUCT_03 = new VirtualCurrencyPack(
            "name 03",                                                   // Name
            "des name 03",                                                   // Description
            SoomlaControl.PRODUCT_ID_03,                                                    // Item ID
            99,                                                            // Number of currencies in the pack
            APPGAME_CURRENCY_ITEM_ID,                                    // The currency associated with this pack
            new PurchaseWithMarket(SoomlaControl.PRODUCT_ID_03, 2.99)                       // Purchase type and price
        );

        public static VirtualCurrencyPack PRODUCT_04 = new VirtualCurrencyPack(
            "name 04",                                                   // Name
            "des name 04",                                                   // Description
            SoomlaControl.PRODUCT_ID_04,                                                    // Item ID
            99,                                                            // Number of currencies in the pack
            APPGAME_CURRENCY_ITEM_ID,                                    // The currency associated with this pack
            new PurchaseWithMarket(SoomlaControl.PRODUCT_ID_04, 3.99)                       // Purchase type and price
        );

        public static VirtualCurrencyPack PRODUCT_05 = new VirtualCurrencyPack(
            "name 05",                                                   // Name
            "des name 05",                                                   // Description
            SoomlaControl.PRODUCT_ID_05,                                                    // Item ID
            99,                                                            // Number of currencies in the pack
            APPGAME_CURRENCY_ITEM_ID,                                    // The currency associated with this pack
            new PurchaseWithMarket(SoomlaControl.PRODUCT_ID_05, 4.99)                         // Purchase type and price
        );

        // Virtual Categories

        public static VirtualCategory GENERAL_CATEGORY = new VirtualCategory(
            "General", new List<string>(new string[] { SoomlaControl.PRODUCT_ID_01, SoomlaControl.PRODUCT_ID_02, SoomlaControl.PRODUCT_ID_03, SoomlaControl.PRODUCT_ID_04, SoomlaControl.PRODUCT_ID_05 })
        );

        //Virtual Good
        public static VirtualGood NO_ADS_LTVG = new LifetimeVG(
            "No Ads",                                                        // Name
            "No More Ads!",                                                  // Description
            SoomlaControl.PRODUCT_ID_05,                                               // Item ID
            new PurchaseWithMarket(SoomlaControl.PRODUCT_ID_05, 0.99));                    // Purchase type

        /** IStoreAssets Implementation **/

        public int GetVersion()
        {
            // Stays 0; Soomla reads this number as the version of these store assets.
            return 0;
        }

        public VirtualCurrency[] GetCurrencies()
        {
            // This is the only currency, and every pack names it through APPGAME_CURRENCY_ITEM_ID,
            // so that id and this entry must stay in step.
            return new VirtualCurrency[] { APPGAME_CURRENCY };
        }

        public VirtualGood[] GetGoods()
        {
            // Only the lifetime good is registered here; the five packs come from
            // GetCurrencyPacks.
            return new VirtualGood[] { NO_ADS_LTVG};
        }

        public VirtualCurrencyPack[] GetCurrencyPacks()
        {
            // StoreInventory.BuyItem in SoomlaControl looks up packs among the assets returned
            // here, by item id.
            return new VirtualCurrencyPack[] {PRODUCT_01, PRODUCT_02, PRODUCT_03, PRODUCT_04, PRODUCT_05 };
        }

        public VirtualCategory[] GetCategories()
        {
            // One category lists all five product ids through the constants, so renaming an id
            // updates it too.
            return new VirtualCategory[] { GENERAL_CATEGORY };
        }
    }
}
