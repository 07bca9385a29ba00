using UnityEngine;

/// <summary>
/// Keeps progress in PlayerPrefs under fixed keys. Renaming a key leaves values saved under the old
/// name unread. Missing keys read as 0.
/// </summary>
public class Persistence
{
    static string key_score = "score";
    static string key_level = "level";
    static string key_undefeated = "undefeated";
    static string key_sessions_count = "sessions_count";
    static string key_matchs_count = "matchs_count";
    static string key_rated = "rated";
    static string key_theme = "last_theme";

    /// <summary>
    /// Guarda la puntuación
    /// </summary>
    /// <param name="points">La puntuación</param>
    /// <returns>true si la puntuación es mayor que la puntuación que había guardada</returns>
    public static bool saveBestScore(int points)
    {
        bool isBest = false;
        int currentScore = getBestScore();

        // Only a strictly higher score is stored. A tie returns false. With nothing saved the
        // baseline is 0, so a first score of 0 is not stored.
        if (points > currentScore)
        {
            PlayerPrefs.SetInt(key_score, points);
            isBest = true;
        }

        return isBest;
    }

    /// <summary>
    /// Método que devuelve la mejor puntuación
    /// </summary>
    /// <returns>Un entero con la puntuación</returns>
    public static int getBestScore()
    {
        return PlayerPrefs.GetInt(key_score, 0);
    }

    /// <summary>
    /// Guarda el nivel actual
    /// </summary>
    /// <param name="level">El nivel</param>
    public static void saveLevel(int level)
    {
        PlayerPrefs.SetInt(key_level, level);
    }

    /// <summary>
    /// Método que devuelve el nivel actual
    /// </summary>
    /// <returns>Un entero con el nivel actual</returns>
    public static int getLevel()
    {
        return PlayerPrefs.GetInt(key_level, 0);
    }

    /// <summary>
    /// Guarda que el jugador ha puntuado el juego
    /// </summary>
    public static void rated()
    {
        PlayerPrefs.SetInt(key_rated, 1);
    }

    /// <summary>
    /// Añade una nueva sesión contabilizada.
    /// Una sesión es cada vez que el usuario abre el juego en su dispositivo.
    /// </summary>
    public static void addNewSession()
    {
        int session = getSessionsCount();
        session += 1;

        PlayerPrefs.SetInt(key_sessions_count, session);
    }

    /// <summary>
    /// Contabiliza nuevos matchs
    /// </summary>
    public static void addMatch()
    {
        int matchs = getMatchsCount();
        matchs += 1;

        PlayerPrefs.SetInt(key_matchs_count, matchs);
    }

    /// <summary>
    /// Método que devuelve número de matchs que se han jugado
    /// </summary>
    /// <returns>Un entero con el número de matchs</returns>
    public static int getMatchsCount()
    {
        return PlayerPrefs.GetInt(key_matchs_count, 0);
    }

    /// <summary>
    /// Método que nos devuelve el número de sesiones registradas.
    /// Una sesión es cada vez que el usuario abre el juego en su dispositivo.
    /// </summary>
    /// <returns>Un entero con el número de sesiones</returns>
    public static int getSessionsCount()
    {
        return PlayerPrefs.GetInt(key_sessions_count, 0);
    }

    /// <summary>
    /// Método que nos devuelve si el jugador ha puntuado el juego con success
    /// </summary>
    /// <returns>true or false</returns>
    public static bool isRated()
    {
        // GetInt without a default returns 0 for a missing key, so a player who never rated reads
        // false.
        return PlayerPrefs.GetInt(key_rated) == 1;
    }

    /// <summary>
    /// Método que nos dice si se deberia de mostrar la puntuación
    /// </summary>
    /// <returns>true if not rated and has sessions count more than 2 and over 15 points</returns>
    public static bool shouldShowRating()
    {
        // Example: 3 sessions and best 16 shows the prompt, but 2 sessions or best 15 does not.
        // After rated() it never shows again.
        return !isRated() && getSessionsCount() > 2 && getBestScore() > 15;
    }

    /// <summary>
    /// Método que nos dice si el jugador esta invicto
    /// </summary>
    /// <returns>true si esta invicto</returns>
    public static bool isDefeated()
    {
        // Reads the key that setDefeated writes. It returns true only after setDefeated(true).
        return PlayerPrefs.GetInt(key_undefeated, 0) == 1;
    }

    /// <summary>
    /// Guarda si el jugador ha sido derrotado o  no.
    /// </summary>
    /// <param name="isDefeated"></param>
    public static void setDefeated(bool isDefeated)
    {
        // Stored as 1 or 0 because PlayerPrefs has no bool type.
        PlayerPrefs.SetInt(key_undefeated, isDefeated ? 1 : 0);
    }

    public static void setLastTheme(int lastThemeIndex)
    {
        PlayerPrefs.SetInt(key_theme, lastThemeIndex);
    }

    public static int getLastTheme()
    {
        // Returns index 0 when no theme has been saved.
        return PlayerPrefs.GetInt(key_theme, 0);
    }
}
