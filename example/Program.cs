// Does the engine's part (GameObjects, frames) and the game's part (a game derived from AppBase with
// its store links and ad unit ids), and runs each job once. The stand-ins print what the ad and
// analytics services would do.
using System;
using App;
using GoogleMobileAds.Api;
using ui;
using UnityEngine;
using UnityEngine.UI;
using utils;

// Game adds nothing, so every value below goes into AppBase through its setters, Android value
// first and iOS value second.
Game game = new Game();
game.setLinkStore("https://play.example/game", "https://apps.example/game");
game.setId_banner("banner-android", "banner-ios");
game.setId_interstitial("interstitial-android", "interstitial-ios");
game.setId_rewarded("rewarded-android", "rewarded-ios");
Console.WriteLine("store link " + game.getLinkStore() + ", ad ids " + game.getId_banner() + ", "
    + game.getId_interstital() + ", " + game.getId_rewarded());

AdsManager ads = AdsManager.createIstance(game);
ads.createBanner(AdSize.Banner, AdPosition.Bottom);
ads.requestBanner();
Engine.runFrame(0);
ads.showBanner();
ads.hideBanner();

ads.createRewarded(0);
ads.requestRewarded();
Engine.runFrame(0);
ads.showRewarded(() => Console.WriteLine("rewarded: reward given"), () => Console.WriteLine("rewarded: failed"),
    () => Console.WriteLine("rewarded: closed"));
// The test suite expects another video to be loaded one frame after a show, which the next line
// reports.
Engine.runFrame(0);
Console.WriteLine("rewarded " + ads.isRewarded() + ", next video loaded " + ads.isLoadedRewarded());

// AdBase records Time.time at creation: canShow needs 30 s to pass, so it is false at first, true
// after the 30 s frame, and false again once the show resets the time.
ads.createInterstitial(30);
ads.requestInterstital();
Console.WriteLine("interstitial can show at first " + ads.canShowInterstitial());
Engine.runFrame(30);
Console.WriteLine("interstitial can show after 30 s " + ads.canShowInterstitial());
ads.showInterstitial();
Console.WriteLine("interstitial can show after showing " + ads.canShowInterstitial());

Persistence.addNewSession();
Analytics.init();
Analytics.startMatch("1");
Persistence.addMatch();
// Prints true only when 45 is strictly above the stored best score.
Console.WriteLine("new best score " + Persistence.saveBestScore(45));
Analytics.gameOverMatch("1", 45);
Analytics.callRewareded("1", 45);
Persistence.saveLevel(2);
Persistence.setDefeated(false);
Persistence.setLastTheme(1);
Console.WriteLine("show rating " + Persistence.shouldShowRating());
if (Persistence.shouldShowRating()) {
    Analytics.rate();
    Persistence.rated();
}
Analytics.share();
Console.WriteLine("sessions " + Persistence.getSessionsCount() + ", matchs " + Persistence.getMatchsCount()
    + ", best score " + Persistence.getBestScore() + ", level " + Persistence.getLevel() + ", defeated "
    + Persistence.isDefeated() + ", theme " + Persistence.getLastTheme() + ", rated " + Persistence.isRated());

Form form = new GameObject().AddComponent<Form>();
form.show();
Console.WriteLine("form showing " + form.isShowing());
form.hide();
Console.WriteLine("form showing " + form.isShowing());

GameObject dialogObject = new GameObject();
// The object is inactive when DialogAd is added, so its Awake and OnEnable are held back until the
// object is next activated.
dialogObject.SetActive(false);
DialogAd dialog = dialogObject.AddComponent<DialogAd>();
dialog.seconds = 2;
dialog.progress = new Image();
dialog.show();
// With seconds at 2 and 0.5 s frames, the tests expect fills of 0, 0.25, 0.5 and 0.75, after which
// the dialog is hidden and the loop ends.
while (dialog.isShowing()) {
    Engine.runFrame(0.5f);
    Console.WriteLine("dialog progress " + dialog.progress.fillAmount + ", showing " + dialog.isShowing());
}

// The degrees are measured clockwise from up, so the expected output is 0, 90, 180 and 270.
foreach (Vector2 direction in new[] { new Vector2(0, 1), new Vector2(1, 0), new Vector2(0, -1), new Vector2(-1, 0) }) {
    Console.WriteLine("degree of (" + direction.x + ", " + direction.y + ") " + Utils.getDegree(direction));
}

class Game : AppBase { }
