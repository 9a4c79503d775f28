/*
 * Keeps one persistent store controller across scenes: it initializes the Soomla store with
 * StoreItem's assets, starts market purchases by item id, and credits gems when StoreEventHandler
 * reports a finished purchase. Credits go to DataGame and refresh panelInfo, the top bar of
 * whichever scene last loaded a copy.
 */
using UnityEngine;
using Soomla.Store;
using UnityEngine.UI;

namespace Plugin
{
    public class SoomlaControl : MonoBehaviour
    {
        private static SoomlaControl _instance;

        public static SoomlaControl instance
        {
            get
            {
                // Lazily finds a controller in the scene on first use and keeps it alive across
                // scene loads.
                if (_instance == null)
                {
                    _instance = GameObject.FindObjectOfType<SoomlaControl>();
                    DontDestroyOnLoad(_instance.gameObject);
                }
                return _instance;
            }
        }

        public const string PRODUCT_ID_01 = "vntthqeenofwarriorsproduct01";
        public const string PRODUCT_ID_02 = "vntthqeenofwarriorsproduct02";
        public const string PRODUCT_ID_03 = "vntthqeenofwarriorsproduct03";
        public const string PRODUCT_ID_04 = "vntthqeenofwarriorsproduct04";
        public const string PRODUCT_ID_05 = "vntthqeenofwarriorsproduct05";


        //Reference
        public PanelTopInfo panelInfo;

        void Awake()
        {
            // The first copy to wake becomes the shared instance and survives scene changes; later
            // copies hand over their panel and destroy themselves.
            if (_instance == null)
            {
                _instance = this;
                DontDestroyOnLoad(this);
            }
            else
            {
                if (this != _instance)
                {
                    // The surviving instance updates this scene's panel from now on.
                    _instance.panelInfo = panelInfo;
                    Destroy(this.gameObject);
                }
            }
        }

        void Start()
        {
            // Hands StoreItem's currencies, packs, goods and categories to the store.
            SoomlaStore.Initialize(new StoreItem());
        }

        public void BuyItem01()
        {
            // Only starts the purchase; gems are credited later, when the store's purchase event
            // reaches StoreEventHandler.onMarketPurchase.
            StoreInventory.BuyItem(StoreItem.PRODUCT_01.ItemId);
        }

        public void BuyItem02()
        {
            StoreInventory.BuyItem(StoreItem.PRODUCT_02.ItemId);
        }

        public void BuyItem03()
        {
            StoreInventory.BuyItem(StoreItem.PRODUCT_03.ItemId);
        }

        public void BuyItem04()
        {
            StoreInventory.BuyItem(StoreItem.PRODUCT_04.ItemId);
        }

        public void BuyItem05()
        {
            StoreInventory.BuyItem(StoreItem.PRODUCT_05.ItemId);
        }

        public void OnMarketPurchaseSuccessPRODUCT_01()
        {
            //GET 20 Gems
            DataGame.setI("DATA_GEM", DataGame.getI("DATA_GEM") + 20);
            panelInfo.UpdateGem();
        }

        /// <summary>
        /// Pack 02 adds 50 gems and pack 03 below adds 100, each refreshing the shown total.
        /// </summary>
        public void OnMarketPurchaseSuccessPRODUCT_02()
        {
            DataGame.setI("DATA_GEM", DataGame.getI("DATA_GEM") + 50);
            panelInfo.UpdateGem();
        }

        public void OnMarketPurchaseSuccessPRODUCT_03()
        {
            DataGame.setI("DATA_GEM", DataGame.getI("DATA_GEM") + 100);
            panelInfo.UpdateGem();
        }

        public void OnMarketPurchaseSuccessPRODUCT_04()
        {
        }

        public void OnMarketPurchaseSuccessPRODUCT_05()
        {
        }
    }
}
