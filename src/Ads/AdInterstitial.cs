/*
 * Wraps an InterstitialAd for one ad unit id and relays its failed-to-load, opening and closed
 * events to the AdsEvents callbacks. Each relay checks both the events object and the callback for
 * null, so any of them may be left unset.
 */
using GoogleMobileAds.Api;

namespace Ads {
    public class AdInterstitial : AdBase {

        InterstitialAd interstitial = null;

        /// <summary>
        /// Leaving the application is handled as a close.
        /// </summary>
        public AdInterstitial(string id, AdsEvents events, int timeToShow) : base(id, events, timeToShow) {
            interstitial = new InterstitialAd(id);

            // The handlers are subscribed once, here, so every later load and show of this one
            // InterstitialAd reports through them.
            interstitial.OnAdFailedToLoad += onFailed;
            interstitial.OnAdOpening += onOpened;
            interstitial.OnAdClosed += onClosed;
            interstitial.OnAdLeavingApplication += onClosed;
        }

        public override bool isLoaded() {
            return interstitial.IsLoaded ();
        }

        public override void request() {
            AdRequest request = new AdRequest.Builder ().Build();
            interstitial.LoadAd (request);
        }

        public override void show() {
            base.show ();
            interstitial.Show ();
        }

        public void onClosed(object sender, System.EventArgs args) {
            // The events object and each of its callbacks may be null, so each is checked before
            // the call.
            if (getEvents () != null && getEvents ().onClosed != null) {
                getEvents ().onClosed ();
            }
        }

        public void onOpened(object sender, System.EventArgs args) {
            if (getEvents () != null && getEvents ().onOpened != null) {
                getEvents ().onOpened ();
            }
        }

        public void onFailed(object sender, AdFailedToLoadEventArgs args) {
            if (getEvents () != null && getEvents ().onFailed != null) {
                getEvents ().onFailed ();
            }
        }
    }
}
