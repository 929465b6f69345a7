/*
 * Names the kinds of native ad; CustomTemplate is the only value.
 */
namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate,
    }
}
