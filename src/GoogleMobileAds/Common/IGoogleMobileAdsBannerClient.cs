using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Banner API wrapper interface. Provides integration-agnostic interface for communicating 
    /// with platform-specific APIs for banner clients.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// Initialize the banner ad with its size, position and ad listener.
        /// 
        /// Note - this will create a platform-specific banner view object. If a banner
        /// view already exists, it will be destroyed and a new one will be created
        /// with the specified parameters.
        /// </summary>
        /// <param name="adUnitId">Ad unit ID.</param>
        /// <param name="adSize">Banner ad size.</param>
        /// <param name="position">Position of banner ad.</param>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Load an ad.
        /// </summary>
        /// <param name="request">Ad request to load.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Make the ad visible on the screen.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// Make the ad invisible on the screen.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// Destroy the banner ad and release any native resources.
        /// </summary>
        void DestroyBannerView();
    }
}
