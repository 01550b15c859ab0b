/*
 * Covers what carries across levels: themes chosen on the home screen and saved, stats and
 * achievement calls, leaderboard entries, the interstitial count, translated texts, and the home
 * screen's feedback and website buttons. Play Games, ad and URL calls are checked as lines in the
 * captured log. Restart followed by Load proves that a value was saved, not just kept in a static.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Themes, stats and achievements, Play Games, ads, texts and feedback.
/// </summary>
public class ProgressTests : Game
{
    [Fact]
    public void SavedNeonThemeAppliedAtLevelStart()
    {
        // ChooseTheme unlocks Neon in the save and selects it. Restart wipes the statics, so the
        // theme applied when level 1 starts must come from the save file.
        ChooseTheme("Neon");
        Restart();
        Host.RegisterScene(1, () =>
        {
            Scenes.Level();
            // The scene's own camera gets bottomLimit -6, so the checks below can show the Neon
            // camera taking over that value. The Neon theme also brings speed 1.3, the blur under
            // the new camera, a white ground, its own hint canvas and white score text.
            Find("Main Camera").GetComponent<PanCamera>().bottomLimit = -6;
        });
        Load(1);
        Host.Step();
        Camera main = Camera.main;
        Assert.Equal("Neon Main Camera(Clone)", main.name);
        Assert.Equal(-6f, main.GetComponent<PanCamera>().bottomLimit);
        Assert.Equal(1.3f, main.GetComponent<PanCamera>().speed);
        Assert.Same(main.transform, Find("Game UI Blur").transform.parent);
        Assert.Equal(Color.white, Find("Ground").GetComponent<SpriteRenderer>().color);
        Assert.NotNull(Find("Hint Canvas Neon(Clone)"));
        Assert.Equal(Color.white, Part<Text>("Canvas(Clone)", "Score/Text").color);
        Win();
    }

    [Theory]
    [InlineData("Chromatic", "Chromatic Main Camera(Clone)")]
    [InlineData("Sepia", "Sepia Main Camera(Clone)")]
    public void OtherThemesSwapCameraButKeepGroundColourAndPlainHint(string theme, string camera)
    {
        // Chromatic and Sepia also swap in their own camera and move the blur under it. They leave
        // the ground's red channel at 0.5 and keep the plain hint canvas.
        ChooseTheme(theme);
        Restart();
        Load(1);
        Host.Step();
        Assert.Equal(camera, Camera.main.name);
        Assert.Same(Camera.main.transform, Find("Game UI Blur").transform.parent);
        Assert.Equal(0.5f, Find("Ground").GetComponent<SpriteRenderer>().color.r);
        Assert.NotNull(Find("Hint Canvas(Clone)"));
    }

    [Fact]
    public void CompletedPlaysUpdateStatsAndAchievements()
    {
        Load(1);
        Win();
        // A single bomb adds 1 to both bomb-count achievements.
        Assert.Contains("DummyClient.IncrementAchievement(YOUR_ACHIEVEMENT_ID_1000_BOMBS_RELEASED, 1)", Log);
        Assert.Contains("DummyClient.IncrementAchievement(YOUR_ACHIEVEMENT_ID_10000_BOMBS_RELEASED, 1)", Log);
        Restart();
        Load(1);
        Assert.Equal(1, StatsManager.bombsDropped);
        Assert.Equal(1, StatsManager.levelPlays);
        Assert.DoesNotContain("MILLION", Log);
        // With 999,999 already counted, the one bomb of the next win reaches 1,000,000 and unlocks
        // the million achievement.
        StatsManager.bombsDropped = 999999;
        Win();
        Assert.Contains("DummyClient.UnlockAchievement(YOUR_ACHIEVEMENT_ID_ONE_MILLION_BOMBS_RELEASED)", Log);
    }

    [Theory]
    [InlineData(15, "NEON")]
    [InlineData(30, "CHROMATIC")]
    [InlineData(45, "SEPIA")]
    public void MilestoneLevelsUnlockTheirTheme(int level, string theme)
    {
        // Winning the previous level unlocks the milestone level. Winning the milestone logs its
        // score and exactly one achievement unlock, the one for its theme.
        Load(level - 1);
        Win();
        Load(level);
        Win();
        Assert.Contains("DummyClient.SubmitScore(YOUR_LEADERBOARD_ID_LEVEL_" + level + ", 1)", Log);
        Assert.Single(Log.Split('\n'), l => l.StartsWith("DummyClient.UnlockAchievement"));
        Assert.Contains("DummyClient.UnlockAchievement(YOUR_ACHIEVEMENT_ID_" + theme + "_THEME_UNLOCKED)", Log);
        Restart();
        Load(1);
        // Read back from the save, the first four themes show classic plus only the matching theme
        // as unlocked.
        Assert.Equal(new[] { true, level == 15, level == 30, level == 45 }, ThemeManager.themes.Take(4).Select(t => t.unlocked));
    }

    [Fact]
    public void TriggerZoneUnlocksOnLevels4And10()
    {
        // Levels 4, 5 and 10 each get a trigger zone under Level at the origin. Only levels 4 and
        // 10 unlock an achievement, two in total.
        foreach (int level in new[] { 4, 5, 10 })
            Host.RegisterScene(level, () =>
            {
                Scenes.Level();
                GameObject zone = Scenes.Child(Find("Level"), "Crevice", 0, 0);
                zone.AddComponent<BoxCollider2D>().isTrigger = true;
                zone.AddComponent<TriggerZone>();
            });
        Load(5);
        Host.Step();
        Load(4);
        Host.Step();
        Assert.Contains("DummyClient.UnlockAchievement(YOUR_ACHIEVEMENT_ID_INSIDE_THE_CREVICE)", Log);
        Assert.DoesNotContain("BARS", Log);
        Load(10);
        Host.Step();
        Assert.Contains("DummyClient.UnlockAchievement(YOUR_ACHIEVEMENT_ID_BOUNCING_BETWEEN_THE_BARS)", Log);
        Assert.Equal(2, Log.Split('\n').Count(l => l.StartsWith("DummyClient.UnlockAchievement")));
    }

    [Fact]
    public void EveryLevelHasALeaderboardEntry()
    {
        Load(1);
        // Entries for levels 1 to 50 are listed in order. Index 44 holds level 45's ID, and every
        // entry after it has none.
        Assert.Equal(Enumerable.Range(1, 50), GPGServicesManager.leaderboards.Select(b => b.levelID));
        Assert.Equal("YOUR_LEADERBOARD_ID_LEVEL_45", GPGServicesManager.leaderboards[44].leaderboardID);
        Assert.All(GPGServicesManager.leaderboards.Skip(45), b => Assert.Null(b.leaderboardID));
    }

    [Fact]
    public void InterstitialShownOnEveryFifthCompletion()
    {
        Load(1);
        // Across five wins, from level 1 to level 5, the interstitial must not appear before the
        // fifth win and must appear exactly once after it.
        for (int level = 1; level <= 5; level++)
        {
            Assert.DoesNotContain("Interstitial shown", Log);
            Win();
            Click("Continue");
        }
        Assert.Single(Log.Split('\n'), l => l.StartsWith("Interstitial shown: YOUR_AD_UNIT_ID"));
    }

    [Fact]
    public void SpanishTextsWhenTheSystemLanguageIsSpanish()
    {
        string lang = Environment.GetEnvironmentVariable("LANG");
        // The finally block restores LANG even when an assertion fails, so later tests see the
        // earlier language.
        Environment.SetEnvironmentVariable("LANG", "es_ES.UTF-8");
        try
        {
            Load(1);
            Assert.Equal("Puntuación", Find("Score Label").GetComponent<Text>().text);
            Win();
            Assert.Equal("¡Nivel completado!", Panel("Header"));
            Assert.Equal("Mejor puntuación: 1", Panel("High Score"));
            Assert.Equal("Inicio", Panel("Home/Text"));
        }
        finally
        {
            Environment.SetEnvironmentVariable("LANG", lang);
        }
    }

    [Fact]
    public void FeedbackOpensAMailAndLinksOpen()
    {
        Load(0);
        // Feedback opens a mail link whose subject carries the version text and the word Feedback.
        // Website opens a web address. Both calls are checked in the log.
        Click("Feedback");
        Assert.Contains("OpenURL: mailto:feedback@studio.example?subject=", Log);
        Assert.Contains(" 1.1 - Feedback&body=What's on your mind?", Log);
        Click("Website");
        Assert.Contains("OpenURL: https://studio.example", Log);
    }
}
