using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The save file through the level scene's GameManager.Awake, which reads it.
/// </summary>
public class SaveFileTests : Game
{
    /// <summary>
    /// A file written with 45 levels and the given number of themes: level 3 complete with high
    /// score 4, neon unlocked and used, 77 bombs in 9 plays.
    /// </summary>
    void WriteOlderFile(short version, int themes)
    {
        // The file is written with 45 levels, and the limit is raised to 50 afterwards, so the
        // next start sees 5 new levels.
        GameManager.maxLevelBuildIndex = 45;
        ThemeManager.themesTotal = themes;
        Load(1);
        SaveManager.Level level = SaveManager.FindLevel(3);
        level.complete = true;
        level.highScore = 4;
        SaveManager.UpdateLevelData();
        ChooseTheme("Neon");
        StatsManager.bombsDropped = 77;
        StatsManager.levelPlays = 9;
        SaveManager.UpdateStatsData();
        Restart();
        byte[] file = File.ReadAllBytes(SaveFile);
        // The version is written as two bytes at offset 5, in the machine's byte order.
        BitConverter.GetBytes(version).CopyTo(file, 5);
        File.WriteAllBytes(SaveFile, file);
        GameManager.maxLevelBuildIndex = 50;
    }

    void AssertProgressKept()
    {
        Assert.Equal(50, SaveManager.levels.Count);
        Assert.True(SaveManager.FindLevel(3).complete);
        Assert.Equal(4, SaveManager.FindLevel(3).highScore);
        Assert.Equal(1, SaveManager.themeUsed);
        Assert.True(ThemeManager.neon.unlocked);
        // One more bomb comes from the Win in the test, and two more plays from the loads that
        // follow.
        Assert.Equal(77 + 1, StatsManager.bombsDropped);
        Assert.Equal(9 + 2, StatsManager.levelPlays);
    }

    [Theory]
    [InlineData(6, 4)]
    [InlineData(5, 4)]
    [InlineData(5, 2)]
    public void UpdateThatAddsLevelsKeepsProgress(short version, int themes)
    {
        WriteOlderFile(version, themes);
        Load(46);
        Assert.Equal(1, SaveManager.themeUsed);
        Win();
        // A successful play of level 30 unlocks chromatic.
        Progress.CheckProgress(new LevelPlay { levelPlayed = 30, success = true });
        Restart();
        Load(1);
        AssertProgressKept();
        Assert.True(SaveManager.FindLevel(46).complete);
        Assert.True(SaveManager.FindLevel(47).unlocked);
        Assert.True(ThemeManager.chromatic.unlocked);
        Assert.DoesNotContain("Exception", Log);
    }

    [Fact]
    public void ProgressReadAtTheNextStartAndResetFromHome()
    {
        Load(1);
        Win();
        Restart();
        Load(0);
        Assert.True(SaveManager.FindLevel(2).unlocked);
        Click("Reset Save Data");
        Assert.False(SaveManager.FindLevel(2).unlocked);
        Restart();
        Load(0);
        Assert.False(SaveManager.FindLevel(1).complete);
        // A reset high score is 32767, the largest short.
        Assert.Equal(32767, SaveManager.FindLevel(1).highScore);
        Assert.Equal(0, StatsManager.levelPlays);
    }

    /// <summary>
    /// The older save manager: a new file gets defaults; a version 1 file is rewritten as version 3
    /// with the levels an update added, or with all of its own, and read back.
    /// </summary>
    [Fact]
    public void OlderSaveManagerCreatesAndUpgradesItsFile()
    {
        Directory.CreateDirectory(saveFolder);
        OldSaveManager.levels.Clear();
        OldSaveManager.Read(SaveFile);
        Assert.Equal(50, OldSaveManager.levels.Count);
        Assert.True(OldSaveManager.FindLevel(1).unlocked);
        Assert.False(OldSaveManager.FindLevel(2).unlocked);
        File.WriteAllBytes(SaveFile, new byte[] { 1, 0, 1, 1, 1, 84, 2, 1, 0, 255 });
        OldSaveManager.levels.Clear();
        OldSaveManager.Read(SaveFile);
        Assert.Equal(50, OldSaveManager.levels.Count);
        Assert.Equal(84, OldSaveManager.FindLevel(1).highScore);
        Assert.True(OldSaveManager.FindLevel(3).unlocked);
        Assert.False(OldSaveManager.FindLevel(4).unlocked);
        // The header is 2 bytes, then 4 bytes for each of 50 levels: 202 bytes.
        byte[] file = new byte[2 + 50 * 4];
        file[0] = 1;
        for (int i = 1; i <= 50; i++)
            new byte[] { (byte)i, 1, (byte)(i == 50 ? 1 : 0), (byte)(i == 50 ? 7 : 255) }.CopyTo(file, 2 + (i - 1) * 4);
        File.WriteAllBytes(SaveFile, file);
        OldSaveManager.levels.Clear();
        OldSaveManager.Read(SaveFile);
        // The first read rewrites the file, and the second read checks what was written.
        OldSaveManager.levels.Clear();
        OldSaveManager.Read(SaveFile);
        Assert.Equal(50, OldSaveManager.levels.Count);
        Assert.True(OldSaveManager.FindLevel(50).complete);
        Assert.Equal(7, OldSaveManager.FindLevel(50).highScore);
    }

    [Fact]
    public void UnreadableFileIsResetToDefaults()
    {
        Directory.CreateDirectory(saveFolder);
        File.WriteAllBytes(SaveFile, new byte[] { 4, 66, 79, 77, 66, 6, 0, 13, 0 });
        Load(1);
        // Reading runs past the end of the file; the exception is logged and the defaults take
        // over.
        Assert.Contains("EndOfStreamException", Log);
        Assert.Equal(50, SaveManager.levels.Count);
        Assert.True(SaveManager.FindLevel(1).unlocked);
        Assert.False(SaveManager.FindLevel(2).unlocked);
        // The file rewritten with defaults is then saved and read back like any other.
        Win();
        Restart();
        Load(1);
        Assert.True(SaveManager.FindLevel(1).complete);
    }
}
