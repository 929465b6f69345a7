// Stand-in for the ads plugin: a banner that shows nothing and logs what is asked of it.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class BannerView
    {
        private readonly string adUnitId;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            Debug.Log("Ads stand-in: banner created (unit " + adUnitId + ", " + adSize + ", " + position + ")");
        }

        /// <summary>
        /// Ignores the request and only logs, where the real plugin fetches an ad and displays it
        /// on screen.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            Debug.Log("Ads stand-in: banner loaded (unit " + adUnitId + ")");
        }

        public void Show()
        {
            Debug.Log("Ads stand-in: banner shown (unit " + adUnitId + ")");
        }

        public void Hide()
        {
            Debug.Log("Ads stand-in: banner hidden (unit " + adUnitId + ")");
        }

        public void Destroy()
        {
            Debug.Log("Ads stand-in: banner destroyed (unit " + adUnitId + ")");
        }
    }
}
