// Stand-in for the Google Mobile Ads plug-in (ads): ad requests, sizes and interstitials; each shown ad is kept.
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        private AdRequest()
        {
        }

        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
    }

    public class InterstitialAd
    {
        // Stand-in only: the ad unit id each time Show displays a loaded ad.
        public static List<string> shown = new List<string>();

        private string adUnitId;
        private bool loaded;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            if (loaded)
            {
                shown.Add(adUnitId);
                loaded = false;
            }
        }

        public void Destroy()
        {
            loaded = false;
        }
    }
}
