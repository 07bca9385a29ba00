/*
 * Wraps the shared Google Mobile Ads rewarded video so that only the most recently constructed
 * AdRewarded receives its events. show() plays the video at once if it is loaded. Otherwise it
 * starts a load, and onLoaded plays the video when it arrives. onOpened, onClosed, onRewarded and
 * onFailed pass their events on to the AdsEvents callbacks, when these exist. A close or a reward
 * also starts loading the next video. isRewarded() reports whether the reward came during the
 * latest showing.
 */
using GoogleMobileAds.Api;
using UnityEngine;

namespace Ads {
    public class AdRewarded : AdBase {

        /// <summary>
        /// Cleared at the start of each show() and set only by onRewarded. A close without a reward
        /// therefore leaves isRewarded() false.
        /// </summary>
        bool _rewarededCompleted = false;

        /// <summary>
        /// Set when show() finds no video loaded, so the video plays once it loads.
        /// </summary>
        bool _showWhenLoaded = false;

        RewardBasedVideoAd rewardBasedVideo = null;

        /// <summary>
        /// The one AdRewarded that listens to the shared video ad.
        /// </summary>
        static AdRewarded bound = null;

        /// <summary>
        /// Binds to the shared RewardBasedVideoAd instance in place of the AdRewarded bound before.
        /// Leaving the application is handled as a close, so it also notifies and reloads.
        /// </summary>
        public AdRewarded(string id, AdsEvents events, int timeToShow) : base(id, events, timeToShow) {
            rewardBasedVideo = RewardBasedVideoAd.Instance;

            // The previous wrapper's handlers are detached first. Otherwise one ad event would
            // reach both that wrapper and this one, and both would forward it and reload.
            if (bound != null) {
                rewardBasedVideo.OnAdFailedToLoad -= bound.onFailed;
                rewardBasedVideo.OnAdLoaded -= bound.onLoaded;
                rewardBasedVideo.OnAdOpening -= bound.onOpened;
                rewardBasedVideo.OnAdRewarded -= bound.onRewarded;
                rewardBasedVideo.OnAdClosed -= bound.onClosed;
                rewardBasedVideo.OnAdLeavingApplication -= bound.onClosed;
            }
            bound = this;

            rewardBasedVideo.OnAdFailedToLoad += onFailed;
            rewardBasedVideo.OnAdLoaded += onLoaded;
            rewardBasedVideo.OnAdOpening += onOpened;
            rewardBasedVideo.OnAdRewarded += onRewarded;
            rewardBasedVideo.OnAdClosed += onClosed;
            rewardBasedVideo.OnAdLeavingApplication += onClosed;
        }

        public override bool isLoaded() {
            return rewardBasedVideo.IsLoaded ();
        }

        public override void request() {
            AdRequest request = new AdRequest.Builder ().Build();
            rewardBasedVideo.LoadAd (request, getID());
        }

        public override void show() {

            _rewarededCompleted = false;

            base.show ();

            if (rewardBasedVideo.IsLoaded ()) {
                rewardBasedVideo.Show ();
            } else {

                _showWhenLoaded = true;
                request ();
            }
        }

        public void onLoaded(object sender, System.EventArgs args) {
            if (_showWhenLoaded) {
                _showWhenLoaded = false;
                rewardBasedVideo.Show ();
            }
        }

        public void onClosed(object sender, System.EventArgs args) {
            if (getEvents () != null) {
                if (getEvents ().onClosed != null) {
                    getEvents ().onClosed ();
                }
            }

            // The next video starts loading after each close, so a later show() usually finds one
            // ready.
            request ();
        }

        public void onOpened(object sender, System.EventArgs args) {
            if (getEvents () != null) {
                if (getEvents ().onOpened != null) {
                    getEvents ().onOpened ();
                }
            }
        }

        public void onRewarded(object sender, Reward args) {

            _rewarededCompleted = true;

            if (getEvents () != null) {
                if (getEvents ().onRewarded != null) {
                    getEvents ().onRewarded ();
                }
            }

            // The next load starts as soon as the reward is granted, before the video is closed.
            request ();
        }

        public void onFailed(object sender, AdFailedToLoadEventArgs args) {
            // Dropping the pending flag means a later successful load will not play a video on its
            // own. The caller must call show() again.
            _showWhenLoaded = false;

            if (getEvents () != null)
                if (getEvents ().onFailed != null)
                    getEvents ().onFailed ();
        }

        public bool isRewarded() {
            return _rewarededCompleted;
        }
    }
}
