// Stand-in for the Google Mobile Ads SDK's interstitial ad: no ad network is reached. LoadAd loads
// a blank placeholder ad at once; Show opens and closes it. What happens is printed as "ad: ..." lines.
using System;
using System.Linq;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class InterstitialAd
    {
        private readonly string adUnitId;
        private bool loaded;
        private bool destroyed;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            if (destroyed || request == null)
            {
                string message = destroyed ? "ad destroyed" : "no request";
                Engine.Line("ad: failed " + message);
                OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = message });
                return;
            }
            string devices = request.TestDevices.Count == 0 ? "none" : string.Join(",", request.TestDevices);
            string extras = request.Extras.Count == 0 ? "none"
                : string.Join(",", request.Extras.Select(e => e.Key + "=" + e.Value));
            Engine.Line("ad: load " + adUnitId + " test devices " + devices + " extras " + extras);
            loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded()
        {
            return loaded && !destroyed;
        }

        // A loaded ad is shown once: it opens, then the player closes it.
        public void Show()
        {
            if (!IsLoaded())
                return;
            loaded = false;
            Engine.Line("ad: show");
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy()
        {
            destroyed = true;
            loaded = false;
        }
    }
}
