// Stand-in for the ads plugin: one rewarded video that, once loaded, can be shown once.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class RewardBasedVideoAd
    {
        private static readonly RewardBasedVideoAd instance = new RewardBasedVideoAd();
        private string loadedUnitId;

        private RewardBasedVideoAd()
        {
        }

        public static RewardBasedVideoAd Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Counts as loaded at once and ignores the request, where the real ad loads over the
        /// network and raises events.
        /// </summary>
        public void LoadAd(AdRequest request, string adUnitId)
        {
            loadedUnitId = adUnitId;
            Debug.Log("Ads stand-in: rewarded video loaded (unit " + adUnitId + ")");
        }

        public bool IsLoaded()
        {
            bool loaded = loadedUnitId != null;
            Debug.Log("Ads stand-in: rewarded video " + (loaded ? "is" : "is not") + " loaded");
            return loaded;
        }

        /// <summary>
        /// Raises no reward or close events, unlike the real ad.
        /// </summary>
        public void Show()
        {
            string unitId = loadedUnitId;
            loadedUnitId = null;
            if (unitId == null)
            {
                Debug.Log("Ads stand-in: no rewarded video loaded, nothing shown");
            }
            else
            {
                Debug.Log("Ads stand-in: rewarded video shown (unit " + unitId + ")");
            }
        }
    }
}
