// Stand-in for GoogleMobileAds.Api (the Google Mobile Ads service; not here): a rewarded video ad
// that loads in the next frame and, when shown, plays to its end: rewarded, then closed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId)
        {
        }
    }

    public class AdRequest
    {
        public List<string> TestDevices { get; } = new List<string>();

        public class Builder
        {
            private readonly List<string> mTestDevices = new List<string>();

            public AdRequest Build()
            {
                AdRequest request = new AdRequest();
                request.TestDevices.AddRange(mTestDevices);
                return request;
            }
        }
    }

    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    public class RewardBasedVideoAd
    {
        private static RewardBasedVideoAd sInstance = new RewardBasedVideoAd();

        private bool mLoading;
        private bool mLoaded;

        public static RewardBasedVideoAd Instance => sInstance;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<Reward> OnAdRewarded;

        public bool IsLoaded() => mLoaded;

        /// <summary>The ad arrives in the next frame (OnAdLoaded).</summary>
        public void LoadAd(AdRequest request, string adUnitId)
        {
            if (mLoaded || mLoading)
            {
                return;
            }
            mLoading = true;
            Engine.NextFrame(() =>
            {
                mLoading = false;
                mLoaded = true;
                OnAdLoaded?.Invoke(this, EventArgs.Empty);
            });
        }

        /// <summary>
        /// A loaded ad plays to its end: OnAdRewarded (one reward unit), then OnAdClosed; after that
        /// it is no longer loaded.
        /// </summary>
        public void Show()
        {
            if (!mLoaded)
            {
                return;
            }
            mLoaded = false;
            OnAdRewarded?.Invoke(this, new Reward { Type = "Reward", Amount = 1 });
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        internal static void ClearState() => sInstance = new RewardBasedVideoAd();
    }
}
