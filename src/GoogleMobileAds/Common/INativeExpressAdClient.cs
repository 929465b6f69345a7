using System;

namespace GoogleMobileAds.Common
{
    #region Native Express ad client interface

    /// <summary>
    /// INativeExpressAdClient interface. An interface for NativeExpress ad clients.
    /// Developers can use INativeExpressAdClient to create wrapper classes around the
    /// INativeExpressAdClient to build custom NativeExpress ad objects. Please see AdMob
    /// Unity plugin reference for more information on supported NativeExpress resize methods.
    /// </summary>
    public interface INativeExpressAdClient
    {
        /// <summary>
        /// Creates an Native Express ad view.
        /// </summary>
        /// <param name="adUnitId">Ad unit ID.</param>
        /// <param name="adSize">Ad size.</param>
        /// <param name="position">Ad position.</param>
        void CreateNativeExpressAdView(string adUnitId, GoogleMobileAds.Api.AdSize adSize,
                                         GoogleMobileAds.Api.AdPosition position);

        /// <summary>
        /// Creates an Native Express ad view.
        /// </summary>
        /// <param name="adUnitId">Ad unit ID.</param>
        /// <param name="adSize">Ad size.</param>
        /// <param name="x">The x coordinate.</param>
        /// <param name="y">The y coordinate.</param>
        void CreateNativeExpressAdView(string adUnitId, GoogleMobileAds.Api.AdSize adSize, int x, int y);

        /// <summary>
        /// Loads an ad using the specified ad request object.
        /// </summary>
        /// <param name="request">Ad request object.</param>
        void LoadAd(GoogleMobileAds.Api.AdRequest request);

        /// <summary>
        /// Shows the native express ad view.
        /// </summary>
        void ShowNativeExpressAdView();

        /// <summary>
        /// Hides the native express ad view.
        /// </summary>
        void HideNativeExpressAdView();

        /// <summary>
        /// Destroies the native express ad view.
        /// </summary>
        void DestroyNativeExpressAdView();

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
