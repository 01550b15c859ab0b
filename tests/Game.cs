using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the example's scenes with a save folder of the test's own and the output captured. The
/// world, and the statics that outlive a scene load, start afresh for each test.
/// </summary>
public abstract class Game : IDisposable
{
    protected readonly string saveFolder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected Game()
    {
        Console.SetOut(output);
        Application.persistentDataPath = saveFolder;
        Scenes.Register();
        Restart();
    }

    /// <summary>
    /// As the game quit and started again: no objects, and the statics as they start.
    /// </summary>
    protected static void Restart()
    {
        Host.Clear();
        Screen.width = 480;
        Screen.height = 800;
        Screen.orientation = ScreenOrientation.Portrait;
        GameManager.maxLevelBuildIndex = 50;
        GameManager.loadLevelSelection = false;
        typeof(GameManager).GetField("adShowCounter", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, 0);
        ThemeManager.themes.Clear();
        ThemeManager.themesTotal = 4;
        ThemeManager.theme = ThemeManager.classic;
        ThemeManager.neon.unlocked = ThemeManager.chromatic.unlocked = ThemeManager.sepia.unlocked = false;
        SaveManager.levels.Clear();
        SaveManager.themeUsed = 0;
        StatsManager.ResetStats();
    }

    public void Dispose()
    {
        Host.Clear();
        Console.SetOut(console);
        Directory.Delete(saveFolder, true);
    }

    protected string Log { get { return output.ToString(); } }
    protected string SaveFile { get { return Path.Combine(saveFolder, "save_data.bomb"); } }

    protected static void Load(int buildIndex)
    {
        Scenes.Load(buildIndex);
        Host.Step();
    }

    /// <summary>
    /// A touch begun and ended at a world point, as the example's tap.
    /// </summary>
    protected static void Tap(float x, float y)
    {
        Vector2 screen = new Vector2((x / 3 + 1) * Screen.width / 2, (y / 5 + 1) * Screen.height / 2);
        Host.Touch(TouchPhase.Began, screen);
        Host.Step();
        Host.Touch(TouchPhase.Ended, screen);
        Host.Step();
    }

    protected static void Click(string name)
    {
        Assert.True(Scenes.Click(name), "no button " + name);
        Host.Step();
    }

    /// <summary>
    /// Drops a bomb on the level's cube and waits for the completion panel.
    /// </summary>
    protected void Win()
    {
        Tap(0, 2);
        Host.Run(1.5f);
        Assert.True(Find("Completion Panel") != null, Log);
    }

    /// <summary>
    /// Chooses a theme with its home screen button, refused while locked, after unlocking it in the
    /// save file.
    /// </summary>
    protected static void ChooseTheme(string button)
    {
        Load(0);
        Assert.False(Scenes.Click(button));
        ThemeManager.themes.Find(t => t.name == button.ToLower()).unlocked = true;
        SaveManager.UpdateThemeData();
        Load(0);
        Click(button);
    }

    protected static GameObject Find(string name) { return GameObject.Find(name); }

    /// <summary>
    /// The part under a root object, active or not, whose path ends with the given one.
    /// </summary>
    protected static T Part<T>(string root, string path) where T : Component
    {
        return Find(root).GetComponentsInChildren<T>(true).Single(c => ("/" + Scenes.Path(c.transform)).EndsWith("/" + path));
    }

    protected static string Hud(string path) { return Part<Text>("Canvas(Clone)", path).text; }
    protected static string Panel(string path) { return Part<Text>("Completion Panel Canvas(Clone)", path).text; }

    protected static GameManager Manager { get { return Find("GameManager").GetComponent<GameManager>(); } }

    protected static int Scene { get { return SceneManager.GetActiveScene().buildIndex; } }
}
