using GoogleMobileAds.Common.Mediation.Chartboost;

namespace GoogleMobileAds.Mediation
{
    public class ChartboostClientFactory
    {
        public static IChartboostClient ChartboostInstance()
        {
#if UNITY_ANDROID
            return GoogleMobileAds.Android.Mediation.Chartboost.ChartboostClient.Instance;
#else
           return null;
#endif

  
        }
    }
}
