// Stand-in for Google Mobile Ads (GoogleMobileAds.Api): no ads are served. Loads fill unless noFill
// (stand-in-only) is set; a shown interstitial stays open until the viewer closes it (CloseShown,
// stand-in-only). A destroyed interstitial raises nothing.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class InterstitialAd
    {
        public static bool noFill;
        private static InterstitialAd shown;
        private bool loaded;
        private bool destroyed;
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
            if (destroyed)
            {
                return;
            }
            loaded = !noFill;
            if (loaded && OnAdLoaded != null)
            {
                OnAdLoaded(this, EventArgs.Empty);
            }
            if (!loaded && OnAdFailedToLoad != null)
            {
                OnAdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = "No fill" });
            }
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            if (loaded)
            {
                loaded = false;
                shown = this;
            }
        }

        public void Destroy()
        {
            destroyed = true;
            loaded = false;
        }

        /// <summary>
        /// The viewer closes the shown interstitial. False if none is open.
        /// </summary>
        public static bool CloseShown()
        {
            InterstitialAd ad = shown;
            shown = null;
            if (ad != null && !ad.destroyed && ad.OnAdClosed != null)
            {
                ad.OnAdClosed(ad, EventArgs.Empty);
            }
            return ad != null;
        }

        internal static void Reset()
        {
            noFill = false;
            shown = null;
        }
    }
}
