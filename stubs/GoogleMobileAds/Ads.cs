// Stand-in for the mobile ads SDK (GoogleMobileAds.Api): a rewarded video that loads at once and,
// once shown, reports opened, started, rewarded and closed.
using System;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) { }
    }

    public sealed class AdRequest
    {
        public sealed class Builder
        {
            public Builder AddTestDevice(string deviceId) { return this; }
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public sealed class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; internal set; }
    }

    public sealed class Reward : EventArgs { }

    public sealed class RewardBasedVideoAd
    {
        bool loaded;

        public static RewardBasedVideoAd Instance { get; private set; } = new RewardBasedVideoAd();
        /// <summary>Host side: no ad is available, so loads fail.</summary>
        public static bool NoFill;
        /// <summary>Host side: how many ads were shown.</summary>
        public static int Shown { get; private set; }

        public static void Reset()
        {
            Instance = new RewardBasedVideoAd();
            NoFill = false;
            Shown = 0;
        }

        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdStarted, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<Reward> OnAdRewarded;

        /// <summary>
        /// Settles before returning, ignoring the request and unit id; the real SDK loads in the
        /// background and reports later.
        /// </summary>
        public void LoadAd(AdRequest request, string adUnitId)
        {
            loaded = !NoFill;
            if (loaded) Raise(OnAdLoaded, EventArgs.Empty);
            else Raise(OnAdFailedToLoad, new AdFailedToLoadEventArgs { Message = "No fill" });
        }

        public bool IsLoaded() { return loaded; }

        /// <summary>
        /// Fires all four events before returning; the real ad raises them as the video plays.
        /// </summary>
        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Shown++;
            Raise(OnAdOpening, EventArgs.Empty);
            Raise(OnAdStarted, EventArgs.Empty);
            Raise(OnAdRewarded, new Reward());
            Raise(OnAdClosed, EventArgs.Empty);
        }

        void Raise<T>(EventHandler<T> handler, T args)
        {
            if (handler != null) handler(this, args);
        }
    }
}
