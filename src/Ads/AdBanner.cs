using GoogleMobileAds.Api;

namespace Ads {
    public class AdBanner : AdBase {

        BannerView banner = null;

        /// <summary>
        /// A timeToShow of 0 makes canShow true from creation, since Time.time minus lastShown is
        /// never below 0.
        /// </summary>
        public AdBanner(string id, AdsEvents events, AdSize size, AdPosition position) : base(id, events, 0) {
            banner = new BannerView(id, size, position);
        }

        public override bool isLoaded() {
            return banner.IsLoaded ();
        }

        public override void request() {
            AdRequest request = new AdRequest.Builder ().Build();
            banner.LoadAd (request);
        }

        public override void show() {
            base.show ();
            banner.Show ();
        }

        public void hide() {
            banner.Hide ();
        }
    }
}
