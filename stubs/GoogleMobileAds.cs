// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api), beside the two files of it that
// src/ holds: no network and no real ads. Banners keep and print whether they are shown; an
// interstitial or rewarded video loads at once, and showing it prints and closes it, raising its
// events as the SDK does.
using System;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) { }
    }

    public enum AdPosition { Top, BottomLeft }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize("Banner");
        public static readonly AdSize MediumRectangle = new AdSize("MediumRectangle");
        readonly string name;
        AdSize(string name) => this.name = name;
        public override string ToString() => name;
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class Reward : EventArgs { }

    public class CustomNativeTemplateAd { }

    public class BannerView
    {
        readonly AdSize size;
        public bool shown;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) => size = adSize;

        public void LoadAd(AdRequest request) { }
        public void Show() => Set(true);
        public void Hide() => Set(false);
        public void Destroy() => shown = false;

        void Set(bool value)
        {
            shown = value;
            Console.WriteLine($"banner {size} {(value ? "shown" : "hidden")}");
        }
    }

    // Loads at once; showing it prints and closes it. Used once, as the SDK's: once shown, it loads
    // no other ad.
    public class InterstitialAd
    {
        bool loaded, spent;
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public InterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request)
        {
            if (spent) return;
            loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            spent = !(this is RewardBasedVideoAd);
            Console.WriteLine(GetType().Name + " shown");
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            Watched();
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void Watched() { }
    }

    // Shown as an interstitial is, and watched to the end: started and rewarded before it closes.
    public class RewardBasedVideoAd : InterstitialAd
    {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();
        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;

        RewardBasedVideoAd() : base(null) { }

        public void LoadAd(AdRequest request, string adUnitId) => LoadAd(request);

        protected override void Watched()
        {
            OnAdStarted?.Invoke(this, EventArgs.Empty);
            OnAdRewarded?.Invoke(this, new Reward());
        }
    }
}
