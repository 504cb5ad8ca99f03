// Stand-in for the Google Mobile Ads SDK's entry point: nothing to start, no network is reached.
namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId)
        {
        }
    }
}
