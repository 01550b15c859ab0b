// Stand-in for the Mobile Ads plugin, an ad service that is not rebuilt: an interstitial "loads" at
// once and logs its ad unit and the request's test devices, and logs when it is shown.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public List<string> TestDevices { get; private set; }

        public class Builder
        {
            readonly List<string> testDevices = new List<string>();

            public Builder AddTestDevice(string deviceId)
            {
                testDevices.Add(deviceId);
                return this;
            }

            public AdRequest Build() { return new AdRequest { TestDevices = testDevices }; }
        }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Debug.Log("Interstitial loaded: " + adUnitId + " (test devices: " + string.Join(", ", request.TestDevices) + ")");
        }

        public bool IsLoaded() { return loaded; }

        /// <summary>
        /// A loaded ad is shown once.
        /// </summary>
        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Debug.Log("Interstitial shown: " + adUnitId);
        }
    }

    public class AdSize { }
    public class AdFailedToLoadEventArgs : EventArgs { }
    public class CustomNativeEventArgs : EventArgs { }
}
