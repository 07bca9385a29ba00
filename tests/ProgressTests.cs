using GameAnalyticsSDK;
using UnityEngine;
using Xunit;

public class ProgressTests {
    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts with no stored ints, no sent
    /// events and analytics uninitialized.
    /// </summary>
    public ProgressTests() {
        PlayerPrefs.DeleteAll();
        GameAnalytics.reset();
    }

    [Fact]
    public void matchEventsAreSentOnlyAfterInit() {
        Analytics.startMatch("3");
        Assert.Empty(GameAnalytics.sent);
        Analytics.init();
        Analytics.startMatch("3");
        Analytics.gameOverMatch("3", 45);
        Analytics.callRewareded("3", 45);
        // The best score, 120, sets the range of the rate and share events ("over 100"), while the
        // game-over and rewarded events use 45 ("31-50").
        Persistence.saveBestScore(120);
        Analytics.rate();
        Analytics.share();
        Assert.Equal(new[] { "progression Start 3", "progression Complete 3 score 45", "design score:3:31-50",
            "design rewarded:3:31-50", "design rate:over 100", "design share:over 100" }, GameAnalytics.sent);
    }

    [Fact]
    public void scoreRangesChangeAtTheirEdges() {
        Analytics.init();
        // Each score, the range of its score event, and the range of its rewarded, rate and share events.
        (int score, string scoreRange, string range)[] edges = {
            (3, "0-3", "0-30"), (4, "4-15", "0-30"), (15, "4-15", "0-30"), (16, "16-30", "0-30"),
            (30, "16-30", "0-30"), (31, "31-50", "31-50"), (50, "31-50", "31-50"), (51, "51-100", "51-100"),
            (100, "51-100", "51-100"), (101, "101-200", "over 100"), (200, "101-200", "over 100"),
            (201, "201-300", "over 100"), (300, "201-300", "over 100"), (301, "301-500", "over 100"),
            (500, "301-500", "over 100"), (501, "over 500", "over 100") };
        foreach ((int score, string scoreRange, string range) in edges) {
            // Clearing the list before each score leaves only that score's five events to compare.
            GameAnalytics.sent.Clear();
            // The edges rise strictly, so each save becomes the new best that rate and share read;
            // in any other order, some saves would not replace the best score.
            Persistence.saveBestScore(score);
            Analytics.gameOverMatch("1", score);
            Analytics.callRewareded("1", score);
            Analytics.rate();
            Analytics.share();
            Assert.Equal(new[] { "progression Complete 1 score " + score, "design score:1:" + scoreRange,
                "design rewarded:1:" + range, "design rate:" + range, "design share:" + range }, GameAnalytics.sent);
        }
    }

    [Fact]
    public void bestScoreKeepsOnlyAStrictlyHigherScore() {
        Assert.Equal(0, Persistence.getBestScore());
        Assert.True(Persistence.saveBestScore(20));
        // An equal score is not strictly higher, so it returns false and the best score stays at
        // 20.
        Assert.False(Persistence.saveBestScore(20));
        Assert.False(Persistence.saveBestScore(10));
        Assert.Equal(20, Persistence.getBestScore());
    }

    [Fact]
    public void countersAndFlagsReadWhatWasSaved() {
        // An empty store reads as zeros and false.
        Assert.Equal(new object[] { 0, 0, 0, false, false, 0 }, saved());
        Persistence.saveLevel(4);
        Persistence.addNewSession();
        Persistence.addNewSession();
        Persistence.addMatch();
        Persistence.rated();
        Persistence.setDefeated(true);
        Persistence.setLastTheme(2);
        Assert.Equal(new object[] { 4, 2, 1, true, true, 2 }, saved());
    }

    static object[] saved() {
        return new object[] { Persistence.getLevel(), Persistence.getSessionsCount(), Persistence.getMatchsCount(),
            Persistence.isRated(), Persistence.isDefeated(), Persistence.getLastTheme() };
    }

    [Fact]
    public void ratingIsShownOnlyWhenUnratedWithMoreThanTwoSessionsAndBestOver15() {
        Persistence.saveBestScore(16);
        Persistence.addNewSession();
        Persistence.addNewSession();
        // Two sessions are not more than two, so this is false; the third session makes it true.
        Assert.False(Persistence.shouldShowRating());
        Persistence.addNewSession();
        Assert.True(Persistence.shouldShowRating());
        Persistence.rated();
        Assert.False(Persistence.shouldShowRating());

        // The store is cleared mid-test to check that a best score of exactly 15 is not over 15.
        PlayerPrefs.DeleteAll();
        Persistence.saveBestScore(15);
        Persistence.addNewSession();
        Persistence.addNewSession();
        Persistence.addNewSession();
        Assert.False(Persistence.shouldShowRating());
    }
}
