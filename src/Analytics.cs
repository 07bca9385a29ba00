using UnityEngine;
using GameAnalyticsSDK;

/// <summary>
/// Sends events to GameAnalytics. Design event ids are colon-separated and put the score into a
/// range, so each id comes from a small fixed set of values.
/// </summary>
public class Analytics {
    public static void init() {
        GameAnalytics.Initialize();
    }

    public static void startMatch(string level) {
        GameAnalytics.NewProgressionEvent(GAProgressionStatus.Start, level);
    }

    /// <summary>
    /// Sends the progression completion and then a score design event for the same level and
    /// points.
    /// </summary>
    public static void gameOverMatch(string level,int points) {
        GameAnalytics.NewProgressionEvent(GAProgressionStatus.Complete, level, points);
        eventScore(level, points);
    }

    /// <summary>
    /// Guarda los eventos de rewarded que se han recibido.
    /// Para ello lo divide entre distintas puntuaciones
    /// </summary>
    /// <param name="level">El nivel donde se ha producido el rewarded</param>
    /// <param name="score">La puntuación que participó para recibir el rewarded</param>
    public static void callRewareded(string level, int score) {
        // Example: level "3" with score 45 gives "rewarded:3:31-50". The last branch takes every
        // score above 100, so every int gets a range, and negative scores fall in "0-30".
        string eventId = "rewarded" + ":" + level + ":";
        if (score <= 30)
            eventId += "0-30";
        else if (score <= 50)
            eventId += "31-50";
        else if (score <= 100)
            eventId += "51-100";
        else if (score > 100)
            eventId += "over 100";
        GameAnalytics.NewDesignEvent(eventId);
    }

    /// <summary>
    /// Estadística de cuantos players han dejado la review del juego en Google Play.
    /// De momento no se ha encontrado un método para saber si se ha dejado la review o ha cancelado.
    /// Solo se tiene la información de que se le ha mostrado la review
    /// </summary>
    public static void rate() {
        string eventId = "rate" + ":";

        // Uses the stored best score, not the score of the current match. Example: best 120 gives
        // "rate:over 100".
        int score = Persistence.getBestScore();

        if (score <= 30)
            eventId += "0-30";
        else if (score <= 50)
            eventId += "31-50";
        else if (score <= 100)
            eventId += "51-100";
        else if (score > 100)
            eventId += "over 100";
        GameAnalytics.NewDesignEvent(eventId);
    }

    /// <summary>
    /// Estadística de cuantos players comparten compartiendo la puntuación a sus redes sociales.
    /// </summary>
    public static void share() {
        string eventId = "share" + ":";

        int score = Persistence.getBestScore();

        if (score <= 30)
            eventId += "0-30";
        else if (score <= 50)
            eventId += "31-50";
        else if (score <= 100)
            eventId += "51-100";
        else if (score > 100)
            eventId += "over 100";
        GameAnalytics.NewDesignEvent(eventId);
    }

    private static void eventScore(string level,int score) {
        GameAnalytics.NewDesignEvent(buildScoreEvent(level, score));
    }

    private static string buildScoreEvent(string level,int score)
    {
        // These ranges are finer than the rewarded, rate and share ones. Example: level "2" with
        // score 16 gives "score:2:16-30".
        string eventId = "score" + ":" + level + ":";
        if (score <= 3) eventId += "0-3";
        else if (score <= 15) eventId += "4-15";
        else if (score <= 30) eventId += "16-30";
        else if (score <= 50) eventId += "31-50";
        else if (score <= 100) eventId += "51-100";
        else if (score <= 200) eventId += "101-200";
        else if (score <= 300) eventId += "201-300";
        else if (score <= 500) eventId += "301-500";
        else if (score > 500) eventId += "over 500";
        return eventId;
    }
}
