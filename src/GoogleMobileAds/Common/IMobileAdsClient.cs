namespace GoogleMobileAds.Common
{
    #region Mobile Ads client interface

    /// <summary>
    /// IMobileAdsClient interface. An interface for internal Google Mobile Ads client.
    /// </summary>
    public interface IMobileAdsClient
    {
        /// <summary>
        /// Initializes the Google Mobile Ads SDK.
        /// </summary>
        void Initialize(string appId);
    }

    #endregion
}
