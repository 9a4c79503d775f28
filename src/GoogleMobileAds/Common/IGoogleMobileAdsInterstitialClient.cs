namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Interstitial API wrapper interface. Provides integration-agnostic interface for communicating 
    /// with platform-specific APIs for interstitial clients.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary>
        /// Create an interstitial ad.
        /// 
        /// NOTE: This must be called before LoadAd().
        /// </summary>
        /// <param name="adUnitId">Ad unitId.</param>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        /// Load an ad.
        /// </summary>
        /// <param name="request">Ad request to load.</param>
        void LoadAd(GoogleMobileAds.Api.AdRequest request);

        /// <summary>
        /// Returns true if an ad has loaded successfully.
        /// </summary>
        bool IsLoaded();

        /// <summary>
        /// Display an interstitial to the user.
        /// </summary>
        void ShowInterstitial();

        /// <summary>
        /// Destroy an interstitial ad.
        /// </summary>
        void DestroyInterstitial();

        /// <summary>
        /// Sets the in-app purchase params.
        /// </summary>
        /// <param name="listener">The in-app purchase listener.</param>
        /// <param name="androidPublicKey">The android public key.</param>
        void SetInAppPurchaseParams(
            IInAppPurchaseListener listener, string androidPublicKey);
    }

    /// <summary>
    /// Handed to SetInAppPurchaseParams together with the Android public key. FireIsValidPurchase
    /// must answer synchronously whether a sku is accepted. FireOnInAppPurchaseFinished passes a
    /// result whose FinishPurchase must be called once the purchase is processed.
    /// </summary>
    internal interface IInAppPurchaseListener
    {
        /// <summary>
        /// Fires the on in app purchase finished event.
        /// </summary>
        /// <param name="result">Result.</param>
        void FireOnInAppPurchaseFinished(
            GoogleMobileAds.Api.IInAppPurchaseResult result);

        /// <summary>
        /// Fires is valid purchase event.
        /// </summary>
        /// <returns><c>true</c> if is valid purchase; otherwise,
        /// <c>false</c>.</returns>
        /// <param name="sku">Sku.</param>
        bool FireIsValidPurchase(string sku);
    }
}
