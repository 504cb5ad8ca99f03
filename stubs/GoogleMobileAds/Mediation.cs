// Stand-in for the Google Mobile Ads SDK's Unity Ads and Chartboost mediation parts: the consent
// call (printed as "ad: consent true|false") and the empty client interfaces the factories return.
using UnityEngine;

namespace GoogleMobileAds.Api.Mediation.UnityAds
{
    public static class UnityAds
    {
        public static void SetGDPRConsentMetaData(bool consent)
        {
            Engine.Line("ad: consent " + (consent ? "true" : "false"));
        }
    }
}

namespace GoogleMobileAds.Common.Mediation.UnityAds
{
    public interface IUnityAdsClient
    {
    }
}

namespace GoogleMobileAds.Common.Mediation.Chartboost
{
    public interface IChartboostClient
    {
    }
}
