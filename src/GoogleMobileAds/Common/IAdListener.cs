namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Ad event handler for native utility.
    /// 
    /// NOTE: Ad events fired from native may occur on a non-main thread. Handlers dealing
    /// with Unity objects must be run on the main thread.
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// Handler for Ad loaded event.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// Handler for Ad failed to load event.
        /// </summary>
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// Handler for Ad opened event.
        /// </summary>
        void FireAdOpened();

        /// <summary>
        /// Handler for Ad closing event - fired when user closes an expanded banner ad.
        /// </summary>
        void FireAdClosing();

        /// <summary>
        /// Handler for Ad closed event.
        /// </summary>
        void FireAdClosed();

        /// <summary>
        /// Handler for event fired when expanded banner ad open causes
        /// user to exit app. Occurs when user follows a link that leads to a
        /// different application (ex. the Android Marketplace or YouTube).
        /// </summary>
        void FireAdLeftApplication();
    }
}
