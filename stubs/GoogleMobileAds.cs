// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): not the ad service, and no network.
// A load ends on the next frame: with a null or empty ad unit id it fails, with any other it loads
// the ad. Each ad played and each banner shown or hidden is written as one console line, this
// stand-in's screen.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api {
    public class AdRequest {
        public class Builder {
            public AdRequest Build() {
                return new AdRequest();
            }
        }
    }

    public class AdSize {
        public static readonly AdSize Banner = new AdSize("Banner");
        public static readonly AdSize SmartBanner = new AdSize("SmartBanner");

        string name;

        AdSize(string name) {
            this.name = name;
        }

        public override string ToString() {
            return name;
        }
    }

    public enum AdPosition { Top, Bottom }

    public class Reward : EventArgs { }

    public class AdFailedToLoadEventArgs : EventArgs { }

    /// <summary>
    /// What every ad here shares: it loads for an ad unit id, or fails to.
    /// </summary>
    public abstract class Ad {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        protected string loadedId;

        protected void load(string adUnitId) {
            Engine.nextFrame.Add(() => {
                loadedId = string.IsNullOrEmpty(adUnitId) ? null : adUnitId;
                if (loadedId == null) {
                    OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs());
                } else {
                    OnAdLoaded?.Invoke(this, EventArgs.Empty);
                }
            });
        }

        public bool IsLoaded() {
            return loadedId != null;
        }
    }

    /// <summary>
    /// A full-screen ad: Show() uses the loaded ad up as it starts and plays it through at once.
    /// No player is here to leave the application, so OnAdLeavingApplication is never raised.
    /// </summary>
    public abstract class FullScreenAd : Ad {
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public void Show() {
            if (loadedId == null) {
                return;
            }
            Console.WriteLine(GetType().Name + " played: " + loadedId);
            loadedId = null;
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            played();
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void played() { }
    }

    public class RewardBasedVideoAd : FullScreenAd {
        public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();

        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId) {
            load(adUnitId);
        }

        protected override void played() {
            OnAdRewarded?.Invoke(this, new Reward());
        }
    }

    public class InterstitialAd : FullScreenAd {
        string adUnitId;

        public InterstitialAd(string adUnitId) {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request) {
            load(adUnitId);
        }
    }

    public class BannerView : Ad {
        string adUnitId;
        AdSize size;
        AdPosition position;

        public BannerView(string adUnitId, AdSize size, AdPosition position) {
            this.adUnitId = adUnitId;
            this.size = size;
            this.position = position;
        }

        public void LoadAd(AdRequest request) {
            load(adUnitId);
        }

        public void Show() {
            if (IsLoaded()) {
                Console.WriteLine("banner shown: " + loadedId + " " + size + " at " + position);
            }
        }

        public void Hide() {
            if (IsLoaded()) {
                Console.WriteLine("banner hidden: " + loadedId);
            }
        }
    }
}
