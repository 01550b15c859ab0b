#region

using System;
using GoogleMobileAds.Api;
using UnityEngine;

#endregion

namespace GoogleMobileAds.Common
{
    // Interface for native clients to create banners and load ads, as well as to register
    // event handlers.
    internal interface IBannerClient
    {
        #region Banner callback events

        // Raised when an ad is loaded into the banner view.
        event EventHandler<EventArgs> OnAdLoaded;

        // Raised when an ad fails to load into the banner view.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Raised when the ad is opening as a result of user interaction.
        event EventHandler<EventArgs> OnAdOpening;

        // Raised when the user is about to return to the application after tapping on an ad.
        event EventHandler<EventArgs> OnAdClosed;

        // Raised when the user has left the app.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        #endregion

        #region Banner client methods

        // Creates a BannerView with the specified AdSize and position where its Load method is to be
        // called lazily when LoadAd is called. The ad unit ID parameter identifies the ad unit being
        // loaded.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Loads an ad into a previously created BannerView.
        void LoadAd(AdRequest request);

        // Shows the BannerView on the screen.
        void ShowBannerView();

        // Hides the BannerView from the screen.
        void HideBannerView();

        // Destroys the BannerView so that you can no longer use it (e.g. load a new ad, show, or
        // hide).
        void DestroyBannerView();

        #endregion
    }
}
