#region

using System;
using GoogleMobileAds.Api;
using UnityEngine;

#endregion

namespace GoogleMobileAds.Common
{
    // Interface for native clients to make ad load requests and register event handlers.
    internal interface IAdLoaderClient
    {
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        /// <summary>
        /// Only custom-template ads raise a loaded event, matching the single member of
        /// NativeAdType.
        /// </summary>
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;
        void LoadAd(AdRequest request);
    }

}
