using GoogleMobileAds.Api;
using UnityEngine;

namespace Ads {
    public class AdRewarded : AdBase {

        /// <summary>
        /// Reset on every show, so this reports a reward only for the latest showing.
        /// </summary>
        bool _rewarededCompleted = false;

        RewardBasedVideoAd rewardBasedVideo = null;

        /// <summary>
        /// Binds to the shared RewardBasedVideoAd instance. Leaving the application is handled as a
        /// close, so it also notifies and reloads.
        /// </summary>
        public AdRewarded(string id, AdsEvents events, int timeToShow) : base(id, events, timeToShow) {
            rewardBasedVideo = RewardBasedVideoAd.Instance;

            rewardBasedVideo.OnAdFailedToLoad += onFailed;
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

                request ();
                rewardBasedVideo.Show ();
            }
        }

        /// <summary>
        /// The events object and each callback on it are optional, so both are checked for null.
        /// </summary>
        public void onClosed(object sender, System.EventArgs args) {
            if (getEvents () != null) {
                if (getEvents ().onClosed != null) {
                    getEvents ().onClosed ();
                }
            }

            // Loads the next video so one is ready for the following show.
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

            request ();
        }

        /// <summary>
        /// Notifies only and does not reload. The next load happens on the next show.
        /// </summary>
        public void onFailed(object sender, AdFailedToLoadEventArgs args) {
            if (getEvents () != null)
                if (getEvents ().onFailed != null)
                    getEvents ().onFailed ();
        }

        public bool isRewarded() {
            return _rewarededCompleted;
        }
    }
}
