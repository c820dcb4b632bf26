// Stand-in for the Google Mobile Ads plug-in's GoogleMobileAds.Api (the ad service is not rebuilt):
// only what ADSmanager uses. An ad here always loads and shows; each event comes on a later frame.
using System;
using UnityEngine;

#pragma warning disable 0067 // OnAdFailedToLoad and OnAdLeavingApplication exist but are never raised

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) { }
    }

    public sealed class AdRequest
    {
        AdRequest() { }

        public sealed class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; }
    }

    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    public class BannerView { }

    public class InterstitialAd
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public InterstitialAd(string adUnitId) { }
        /// <summary>Releases the native ad; the stand-in holds none.</summary>
        public void Destroy() { }

        public void LoadAd(AdRequest request)
        {
            Engine.Later(() => OnAdLoaded?.Invoke(this, EventArgs.Empty));
        }

        /// <summary>Opens on the next frame; the viewer closes it 5 s (real time) later.</summary>
        public void Show()
        {
            Engine.Later(() =>
            {
                OnAdOpening?.Invoke(this, EventArgs.Empty);
                float until = Time.realtimeSinceStartup + 5;
                Action close = null;
                close = () => { if (Time.realtimeSinceStartup < until) Engine.Later(close); else OnAdClosed?.Invoke(this, EventArgs.Empty); };
                Engine.Later(close);
            });
        }
    }

    public class RewardBasedVideoAd
    {
        public static RewardBasedVideoAd Instance { get; private set; } = new RewardBasedVideoAd();
        /// <summary>A fresh service with no listeners, as at the app's start.</summary>
        internal static void Restart() { Instance = new RewardBasedVideoAd(); }

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        RewardBasedVideoAd() { }

        public void LoadAd(AdRequest request, string adUnitId)
        {
            Engine.Later(() => OnAdLoaded?.Invoke(this, EventArgs.Empty));
        }

        /// <summary>Opening, started, rewarded and closed, each on its own later frame.</summary>
        public void Show()
        {
            Engine.Later(() =>
            {
                OnAdOpening?.Invoke(this, EventArgs.Empty);
                Engine.Later(() =>
                {
                    OnAdStarted?.Invoke(this, EventArgs.Empty);
                    Engine.Later(() =>
                    {
                        OnAdRewarded?.Invoke(this, new Reward { Type = "reward", Amount = 1 });
                        Engine.Later(() => OnAdClosed?.Invoke(this, EventArgs.Empty));
                    });
                });
            });
        }
    }
}
