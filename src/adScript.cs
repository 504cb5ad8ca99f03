/*
 * Loads an interstitial ad at start and replaces it with a fresh one after each close or failed
 * show. Each request is built from the consent choice kept in PlayerPrefs. Start has to run first
 * so that pageAd exists before ShowAd uses it.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Api.Mediation.UnityAds;
 
public class adScript : MonoBehaviour
{
    InterstitialAd pageAd;
    private string adUnitId = "YOUR_AD_UNIT_ID";
    private string appId = "YOUR_ADMOB_APP_ID";
    AdRequest request;

    void Start()
    {
        MobileAds.Initialize(appId);
        LoadPageAd();
    }

    public void RestrictDataCollection(bool isRestrict)
    {
        // The choice is stored as 1 (allowed) or 2 (restricted). LoadPageAd checks only for 2, so
        // an unset key (read as 0) acts as allowed. The choice shapes the next request built, not
        // the ad already loaded.
        if (!isRestrict)
        {
            PlayerPrefs.SetInt("gdpr", 1);
            UnityAds.SetGDPRConsentMetaData(true);
            return;
        }

        PlayerPrefs.SetInt("gdpr", 2);
        UnityAds.SetGDPRConsentMetaData(false);
    }

    public void ShowAd()
    {
        // When no ad is ready, the old object is dropped, a new load starts, and LoadState gets 5
        // here instead of the 4 passed after a closed ad.
        if (pageAd.IsLoaded())
        {
            pageAd.Show();
        }
        else
        {
            print("No interstitial ad found");
            pageAd.Destroy();
            LoadPageAd();

            heartScript.hInst.LoadState(5);
        }
    }

    void LoadPageAd()
    {
        print("Attempting to load Interstitial Ad");

        // A new InterstitialAd is made on each load, and the handlers are attached to it; callers
        // destroy the previous one first.
        pageAd = new InterstitialAd(adUnitId);
        pageAd.OnAdLoaded += HandleOnAdLoaded;
        pageAd.OnAdFailedToLoad += HandleOnAdFailedToLoad;
        pageAd.OnAdOpening += HandleOnAdOpening;
        pageAd.OnAdClosed += HandleOnAdClosed;


        // A stored 2 adds the npa extra, which asks for non-personalized ads; any other value
        // sends the plain request.
        if (PlayerPrefs.GetInt("gdpr") == 2)
        {
            request = new AdRequest.Builder()
        .AddTestDevice("YOUR_TEST_DEVICE_ID_1")
        .AddTestDevice("YOUR_TEST_DEVICE_ID_2")
        .AddExtra("npa", "1")
        .Build();
        }
        else
        {
            request = new AdRequest.Builder()
        .AddTestDevice("YOUR_TEST_DEVICE_ID_1")
        .AddTestDevice("YOUR_TEST_DEVICE_ID_2")
        .Build();
        }

       
        pageAd.LoadAd(request);
    }

    public void HandleOnAdLoaded(object sender, System.EventArgs args)
    {
        print(string.Format("Interstitial loaded: {0}", args.ToString()));
    }

    public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print(string.Format("Interstitial failed: {0}", args.Message));
    }

    public void HandleOnAdOpening(object sender, System.EventArgs args)
    {
    }

    public void HandleOnAdClosed(object sender, System.EventArgs args)
    {
        // An interstitial is single-use, so the closed one is destroyed and a new load begins
        // before LoadState(4) is called.
        pageAd.Destroy();
        LoadPageAd();

        heartScript.hInst.LoadState(4);
    }
}
