// Stand-in for the Google Mobile Ads SDK: no ad server is here and no ad is shown. A load
// succeeds unless the network is set unreachable; showing a loaded rewarded ad grants its
// reward, then closes it.
using System;
using UnityEngine;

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
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }

    public class Reward : EventArgs
    {
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition
    {
        Bottom
    }

    internal static class AdNetwork
    {
        // A load succeeds unless the network is unreachable.
        internal static bool Reachable()
        {
            return Application.internetReachability != NetworkReachability.NotReachable;
        }
    }

    public class BannerView
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
        }

        // Stand-in only: the banner on screen, or null.
        public static BannerView Showing { get; private set; }

        public void LoadAd(AdRequest request)
        {
            if (AdNetwork.Reachable()) {
                Showing = this;
            }
        }

        public void Destroy()
        {
            if (Showing == this) {
                Showing = null;
            }
        }
    }

    public class RewardedAd
    {
        private bool loaded;

        public RewardedAd(string adUnitId)
        {
        }

        public event EventHandler<Reward> OnUserEarnedReward;

        public event EventHandler<EventArgs> OnAdClosed;

        public void LoadAd(AdRequest request)
        {
            loaded = AdNetwork.Reachable();
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        // Shows the loaded ad; the caller checks IsLoaded first.
        public void Show()
        {
            if (!loaded) {
                return;
            }
            loaded = false;
            OnUserEarnedReward?.Invoke(this, new Reward());
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
