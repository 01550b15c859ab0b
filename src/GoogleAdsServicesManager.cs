/*
 * Requests an interstitial when the scene starts and shows it on demand; if the current ad has not
 * finished loading, a new request replaces it just before Show is called.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class GoogleAdsServicesManager : MonoBehaviour
{
    InterstitialAd interstitial;

    void Start () {
        RequestInterstitial();
    }
    private void RequestInterstitial()
    {
        string adUnitId = "YOUR_AD_UNIT_ID";

        // Initialize an InterstitialAd.
        interstitial = new InterstitialAd(adUnitId);
        // Create an ad request.
        AdRequest request = new AdRequest.Builder().AddTestDevice("SIMULATOR").AddTestDevice("YOUR_TEST_DEVICE_ID_1").AddTestDevice("YOUR_TEST_DEVICE_ID_2").Build();
        interstitial.LoadAd(request);
    }

    public void ShowInterstitialAd (){
        if (interstitial != null && !interstitial.IsLoaded()) {
            RequestInterstitial();
        }
        interstitial.Show();
    }
}
