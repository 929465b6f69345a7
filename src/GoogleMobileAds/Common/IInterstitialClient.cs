using System;

namespace GoogleMobileAds.Common
{
    #region Interstitial client interface

    /// <summary>
    /// IInterstitialClient interface. An interface for Interstitial ad clients. 
    /// Developers can use IInterstitialClient to create wrapper classes around 
    /// the IInterstitialClient to build custom Interstitial ad objects. 
    /// Please see AdMob Unity plugin reference for more information on supported
    /// Interstitial ad methods.
    /// </summary>
    public interface IInterstitialClient
    {

        /// <summary>
        /// Create an interstitial ad.
        /// </summary>
        /// <param name="adUnitId">Ad unit ID.</param>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        /// Loads an interstital ad using the specified ad request object.
        /// </summary>
        /// <param name="request">Ad request object.</param>
        void LoadAd(GoogleMobileAds.Api.AdRequest request);

        /// <summary>
        /// Returns true if interstital is loaded.
        /// </summary>
        /// <returns>true, if load was ised, false otherwise.</returns>
        bool IsLoaded();

        /// <summary>
        /// Show the interstitial.
        /// </summary>
        void ShowInterstitial();

        /// <summary>
        /// Destroy the interstitial.
        /// </summary>
        void DestroyInterstitial();

        /// <summary>
        /// Registers an event handler for when an interstitial request has successfully loaded.
        /// </summary>
        event EventHandler<EventArgs> OnAdLoaded;

        /// <summary>
        /// Registers an event handler for when an interstitial request failed to load.
        /// </summary>
        event EventHandler<GoogleMobileAds.Api.AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Registers an event handler for when an interstitial is clicked.
        /// </summary>
        event EventHandler<EventArgs> OnAdOpening;

        /// <summary>
        /// Registers an event handler for when the user is about to return to the application
        /// after clicking on an interstitial.
        /// </summary>
        event EventHandler<EventArgs> OnAdClosed;

        /// <summary>
        /// Registers an event handler for when the interstitial will leave the application (e.g.,
        /// the user clicks on an interstitial that will launch another application, such as the Market).
        /// </summary>
        event EventHandler<EventArgs> OnAdLeavingApplication;
    }

    #endregion
}
