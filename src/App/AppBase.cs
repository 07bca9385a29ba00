/*
 * Stores the store link and the banner, interstitial and rewarded ad unit IDs as Android/iOS
 * pairs. Each getter returns the iOS value only on an iPhone player. On every other platform,
 * including the editor, it returns the Android value. The public showAds flag is not read anywhere
 * here.
 */
using UnityEngine;

namespace App {
    public abstract class AppBase {

        public bool showAds = true;

        string link_app_store;
        string link_play_store;

        string id_banner_android;
        string id_banner_ios;

        string id_interstitial_android;
        string id_interstital_ios;

        string id_rewarded_android;
        string id_rewarded_ios;

        public void setLinkStore(string android, string ios) {
            link_play_store = android;
            link_app_store = ios;
        }

        public string getLinkStore() {
            return getIdOS (link_play_store, link_app_store);
        }

        public void setId_banner(string android, string ios) {
            id_banner_android = android;
            id_banner_ios = ios;
        }

        public void setId_interstitial(string android, string ios) {
            id_interstitial_android = android;
            id_interstital_ios = ios;
        }

        public void setId_rewarded(string android, string ios) {
            id_rewarded_android = android;
            id_rewarded_ios = ios;
        }

        public string getId_banner() {
            return getIdOS (id_banner_android, id_banner_ios);
        }

        public string getId_interstital() {
            return getIdOS (id_interstitial_android, id_interstital_ios);
        }

        public string getId_rewarded() {
            return getIdOS (id_rewarded_android, id_rewarded_ios);
        }

        /// <summary>
        /// Any platform other than IPhonePlayer takes the Android value. If the matching setter was
        /// never called, the getter returns null, because string fields default to null.
        /// </summary>
        string getIdOS(string android, string ios) {
            return Application.platform == RuntimePlatform.IPhonePlayer ? ios : android;
        }

    }
}
