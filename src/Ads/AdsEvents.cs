using UnityEngine.Events;

namespace Ads {
    /// <summary>
    /// The callbacks for an ad's events. Each may stay null.
    /// </summary>
    public class AdsEvents {
        public UnityAction onOpened;
        public UnityAction onClosed;
        public UnityAction onRewarded;
        public UnityAction onFailed;
    }
}
