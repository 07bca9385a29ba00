using App;
using Ads;
using GoogleMobileAds.Api;

/// <summary>
/// Wraps the banner, rewarded and interstitial ads. The ad fields are static, so a new AdsManager
/// keeps using ads created by an earlier one.
/// </summary>
public class AdsManager {
    private static AdBanner adBanner;
    private static AdRewarded adRewarded;
    private static AdInterstitial adInterstitial;

    private AppBase app;
    public static AdsManager instance;

    /// <summary>
    /// The same events objects go to every recreated ad, so callbacks set on them carry over to the
    /// new ad. They are static like the ads, so a later manager sets the callbacks of the ads that an
    /// earlier one created.
    /// </summary>
    static AdsEvents _rewardedEvents = new AdsEvents();
    static AdsEvents _interstitialEvents = new AdsEvents();

    public AdsManager(AppBase app) {
        this.app = app;
    }

    /// <summary>
    /// Each call replaces the shared instance. Earlier references keep the old manager.
    /// </summary>
    public static AdsManager createIstance(AppBase app) {
        instance = new AdsManager(app);

        return instance;
    }

    public void createBanner(AdSize size, AdPosition position) {
        adBanner = new AdBanner(app.getId_banner(), null, size, position);
    }

    public void requestBanner() {
        if (app.showAds) {
            adBanner.request();
        }
    }

    public void showBanner() {
        if (app.showAds && adBanner != null) {
            adBanner.show();
        }
    }

    public void hideBanner() {
        if (app.showAds && adBanner != null) {
            adBanner.hide();
        }
    }

    /// <summary>
    /// Cada vez que se llama a este método se crea una rewarded.
    /// Por lo que, cada vez que se llame se crearan nuevos objetos y listeners. Lo que es innecesario.
    /// Esto entiendo que se hace para poder recibir otra vez los eventos de la rewarded
    /// </summary>
    public void createRewarded(int timeToShow) {
        adRewarded = new AdRewarded(app.getId_rewarded(), _rewardedEvents, timeToShow);
    }

    public void requestRewarded() {
        if (app.showAds && adRewarded != null) {
            adRewarded.request();
        }
    }

    public void showRewarded(UnityEngine.Events.UnityAction onRewarded, UnityEngine.Events.UnityAction onFailed, UnityEngine.Events.UnityAction onClosed) {
        if (app.showAds) {
            // Callbacks are set before show() so they are in place when the ad raises its events.
            // Each call overwrites the previous callbacks.
            _rewardedEvents.onFailed = onFailed;
            _rewardedEvents.onRewarded = onRewarded;
            _rewardedEvents.onClosed = onClosed;

            adRewarded.show();
        }
    }

    public bool isLoadedRewarded() {
        return adRewarded.isLoaded();
    }

    public bool isRewarded() {
        return adRewarded != null && adRewarded.isRewarded();
    }

    /// <summary>
    /// Cada vez que se llama a este método se crea una interstitial.
    /// Por lo que, cada vez que se llame se crearan nuevos objetos y listeners. Lo que es innecesario.
    /// Esto entiendo que se hace para poder recibir otra vez los eventos de la interstitial
    /// </summary>
    public void createInterstitial(int timeToShow) {
        adInterstitial = new AdInterstitial(app.getId_interstital(), _interstitialEvents, timeToShow);
    }

    public void requestInterstital() {
        // Only requests when no interstitial is already loaded, so a loaded ad is not requested
        // again.
        if (app.showAds && !adInterstitial.isLoaded()) {
            adInterstitial.request();
        }
    }

    public bool canShowInterstitial() {
        return adInterstitial.canShow();
    }

    public void showInterstitial() {
        if (app.showAds && adInterstitial.isLoaded()) {
            adInterstitial.show();
        }
    }
}
