using UnityEngine;

namespace Ads {
    /// <summary>
    /// An ad with its unit ID and events. It can be shown once timeToShow seconds of game time have
    /// passed since it was created or last shown.
    /// </summary>
    public abstract class AdBase {

        string id;
        AdsEvents events;
        int timeToShow;
        float lastShown;

        public AdBase(string id, AdsEvents events, int timeToShow) {
            this.id = id;
            this.events = events;
            this.timeToShow = timeToShow;
            lastShown = Time.time;
        }

        public string getID() {
            return id;
        }

        public AdsEvents getEvents() {
            return events;
        }

        public abstract bool isLoaded();

        public abstract void request();

        /// <summary>
        /// Starts the wait again.
        /// </summary>
        public virtual void show() {
            lastShown = Time.time;
        }

        public bool canShow() {
            return Time.time - lastShown >= timeToShow;
        }
    }
}
