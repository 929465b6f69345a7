namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Values for gender attribute for ad targeting.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Gender value used for ad request targeting.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}
