using System;

namespace GoogleMobileAds.Common
{
    #region Banner client interface

    /// <summary>
    /// IBannerClient interface. An interface for Banner ad clients. Developers can use 
    /// IBannerClient to create wrapper classes around the IBannerClient to build custom
    /// Banner ad objects. Please see AdMob Unity plugin reference for more information on 
    /// supported Banner methods.
    /// </summary>
    public interface IBannerClient
    {

        /// <summary>
        /// Creates the banner view.
        /// </summary>
        /// <param name="adUnitId">Ad unit ID.</param>
        /// <param name="adSize">Ad size.</param>
        /// <param name="position">Ad position.</param>
        void CreateBannerView(string adUnitId, GoogleMobileAds.Api.AdSize adSize,
                              GoogleMobileAds.Api.AdPosition position);

        /// <summary>
        /// Creates the banner view.
        /// </summary>
        /// <param name="adUnitId">Ad unit ID.</param>
        /// <param name="adSize">Ad size.</param>
        /// <param name="x">The x coordinate.</param>
        /// <param name="y">The y coordinate.</param>
        void CreateBannerView(string adUnitId, GoogleMobileAds.Api.AdSize adSize, int x, int y);

        /// <summary>
        /// Loads an ad using the specified ad request object.
        /// </summary>
        /// <param name="request">Ad request object.</param>
        void LoadAd(GoogleMobileAds.Api.AdRequest request);

        /// <summary>
        /// Show the banner.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// Hide the banner.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// Destroy the banner.
        /// </summary>
        void DestroyBannerView();

        /// <summary>
        /// Registers an event handler for when an ad request has successfully loaded.
        /// </summary>
        event EventHandler<EventArgs> OnAdLoaded;

        /// <summary>
        /// Registers an event handler for when an ad request failed to load.
        /// </summary>
        event EventHandler<GoogleMobileAds.Api.AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Registers an event handler for when an ad is clicked.
        /// </summary>
        event EventHandler<EventArgs> OnAdOpening;

        /// <summary>
        /// Registers an event handler for when the user is about to return to the application
        /// after clicking on an ad.
        /// </summary>
        event EventHandler<EventArgs> OnAdClosed;

        /// <summary>
        /// Registers an event handler for when the ad will leave the application (e.g.,
        /// the user clicks on an ad that will launch another application, such as the Market).
        /// </summary>
        event EventHandler<EventArgs> OnAdLeavingApplication;
    }

    #endregion
}
