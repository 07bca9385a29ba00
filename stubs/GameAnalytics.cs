// Stand-in for the GameAnalytics SDK (GameAnalyticsSDK): not the analytics service, and no server.
// An event sent before Initialize() is dropped; after it, each event is written as one console line
// and kept, in order, in GameAnalytics.sent.
using System;
using System.Collections.Generic;

namespace GameAnalyticsSDK {
    public enum GAProgressionStatus { Undefined, Start, Complete, Fail }

    public static class GameAnalytics {
        public static readonly List<string> sent = new List<string>();

        static bool initialized;

        public static void Initialize() {
            initialized = true;
        }

        public static void NewProgressionEvent(GAProgressionStatus status, string progression) {
            send("progression " + status + " " + progression);
        }

        public static void NewProgressionEvent(GAProgressionStatus status, string progression, int score) {
            send("progression " + status + " " + progression + " score " + score);
        }

        public static void NewDesignEvent(string eventId) {
            send("design " + eventId);
        }

        /// <summary>
        /// Stand-in only: forgets the events and the Initialize() call, for tests to start clean.
        /// </summary>
        public static void reset() {
            initialized = false;
            sent.Clear();
        }

        static void send(string gameEvent) {
            if (initialized) {
                Console.WriteLine("GameAnalytics " + gameEvent);
                sent.Add(gameEvent);
            }
        }
    }
}
