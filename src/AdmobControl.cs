/*
 * Keeps one interstitial ad holder alive across scene loads: Awake makes the first AdmobControl
 * the shared instance and destroys later copies, and the instance property falls back to searching
 * the scene. RequestInterstitial must run before showInterstitial, which shows only a loaded ad
 * and then requests the next one.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdmobControl : MonoBehaviour
{
    private static AdmobControl _instance;

    public static AdmobControl instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.FindObjectOfType<AdmobControl>();
                DontDestroyOnLoad(_instance.gameObject);
            }
            return _instance;
        }
    }

    public string idInterstitial = "ca-app-pub-0000000000000000/0000000000";

    private InterstitialAd interstitial;

    void Awake()
    {
        // The first instance survives scene loads; a later copy destroys its own GameObject.
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            if (this != _instance)
                Destroy(this.gameObject);
        }
    }

    public void RequestInterstitial()
    {
        // The previous ad object is destroyed before it is replaced, so only one is ever held.
        if (interstitial != null)
            interstitial.Destroy();
        interstitial = new InterstitialAd(idInterstitial);
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    public void showInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            // A new ad starts loading right after one is shown, so the next call can show again.
            RequestInterstitial();
        }
    }
}
