using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Reports a loaded custom template ad or a failure through the events.
    /// </summary>
    public interface IAdLoaderClient
    {
        // Called when an ad request failed.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Called when a custom native template ad is received.
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Loads a custom native template ad.
        void LoadAd(AdRequest request);
    }
}
