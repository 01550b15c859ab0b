using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// J10: the save file through the level scene's GameManager.Awake, which reads it.
/// </summary>
public class SaveFileTests : Game
{
    /// <summary>
    /// A file written with 45 levels: level 3 complete with high score 4, neon unlocked and used,
    /// 77 bombs in 9 plays.
    /// </summary>
    void WriteOlderFile(short version)
    {
        GameManager.maxLevelBuildIndex = 45;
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
        Assert.Equal(77 + 1, StatsManager.bombsDropped);
        Assert.Equal(9 + 2, StatsManager.levelPlays);
    }

    [Theory]
    [InlineData(6)]
    [InlineData(5)]
    public void UpdateThatAddsLevelsKeepsProgress(short version)
    {
        WriteOlderFile(version);
        Load(46);
        Assert.Equal(1, SaveManager.themeUsed);
        Win();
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
        Assert.Equal(32767, SaveManager.FindLevel(1).highScore);
        Assert.Equal(0, StatsManager.levelPlays);
    }

    [Fact]
    public void UnreadableFileIsResetToDefaults()
    {
        Directory.CreateDirectory(saveFolder);
        File.WriteAllBytes(SaveFile, new byte[] { 4, 66, 79, 77, 66, 6, 0, 13, 0 });
        Load(1);
        Assert.Contains("EndOfStreamException", Log);
        Assert.Equal(50, SaveManager.levels.Count);
        Assert.True(SaveManager.FindLevel(1).unlocked);
        Assert.False(SaveManager.FindLevel(2).unlocked);
        Win();
        Restart();
        Load(1);
        Assert.True(SaveManager.FindLevel(1).complete);
    }
}
