/*
 * Plays the build's levels through the Game base class. Load opens a scene by build index and
 * steps once, Tap and Click stand in for touches and button presses, Win drops a bomb on the cube
 * and waits for the completion panel, and Restart clears objects and statics as a fresh launch
 * would. The assertions read the HUD and completion panel texts, BombManager's bomb list,
 * SaveManager and StatsManager. Ad and Play Games calls are checked as lines in the captured
 * console log. The tests share statics, so test parallelisation is turned off for the assembly.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

/// <summary>
/// A level played as the example plays it.
/// </summary>
public class LevelTests : Game
{
    [Fact]
    public void LevelStartReadsSaveKeepsManagersAndWiresHud()
    {
        // Loading level 1 writes the save file and unlocks level 1.
        Load(1);
        Assert.True(File.Exists(SaveFile));
        Assert.True(SaveManager.FindLevel(1).unlocked);
        Assert.Contains("Interstitial loaded: YOUR_AD_UNIT_ID", Log);
        Assert.Equal("1", Hud("Level ID"));
        // On a fresh save both arrow buttons start disabled, and the shadow of the next arrow is
        // hidden.
        Assert.False(Part<Button>("Canvas(Clone)", "Previous Level").interactable);
        Assert.False(Part<Button>("Canvas(Clone)", "Next Level").interactable);
        Assert.False(Part<Transform>("Canvas(Clone)", "Next Level/Shadow").gameObject.activeSelf);
        // The same single SoundManager instance must survive the load of level 2.
        SoundManager sound = Object.FindObjectsOfType<SoundManager>().Single();
        Host.Step();
        // Level 2 is unlocked in memory just before it is loaded.
        SaveManager.FindLevel(2).unlocked = true;
        Load(2);
        Host.Step();
        Assert.Same(sound, Object.FindObjectsOfType<SoundManager>().Single());
        Assert.NotNull(Find("MyEverloopController"));
        Assert.Equal("2", Hud("Level ID"));
        Assert.True(Part<Button>("Canvas(Clone)", "Previous Level").interactable);
    }

    [Fact]
    public void HintShownOnlyOnLevels1_3And13()
    {
        // Level 2 must show no hint. Levels 1, 3 and 13 each show exactly one, named "Hint "
        // followed by the level number.
        foreach (int level in new[] { 1, 2, 3, 13 })
        {
            Load(level);
            string[] shown = Object.FindObjectsOfType<Hint>().Select(h => h.name).ToArray();
            Assert.Equal(level == 2 ? new string[0] : new[] { "Hint " + level }, shown);
        }
    }

    [Fact]
    public void PreviousAndNextDisabledAtTheEnds()
    {
        // Restart sets maxLevelBuildIndex to 50, so level 50 is the last: Previous Level works and
        // Next Level stays off.
        Load(50);
        Assert.True(Part<Button>("Canvas(Clone)", "Previous Level").interactable);
        Assert.False(Part<Button>("Canvas(Clone)", "Next Level").interactable);
    }

    [Fact]
    public void TapAboveDropBarDropsCountedBomb()
    {
        Load(1);
        // With the 480 by 800 screen, Tap maps world (0, 2) to screen x (0/3 + 1) × 240 = 240 and
        // y (2/5 + 1) × 400 = 560.
        Tap(0, 2);
        // One tap counts one screen touch. The bomb hangs under Bombs at the tap height, the HUD
        // score reads 1 and the hint canvas is gone.
        Assert.Equal(1f, PlayerPrefs.GetFloat("Screen Touches"));
        Transform bomb = BombManager.bombs.Single();
        Assert.Equal("Bombs", bomb.parent.name);
        Assert.Equal(2f, bomb.position.y, 1);
        Assert.NotNull(Find("Bomb_Effect(Clone)"));
        Assert.Equal("1", Hud("Score/Text"));
        Assert.Null(Find("Hint Canvas(Clone)"));
    }

    [Fact]
    public void NoBombBelowDropBarOrOnUI()
    {
        Load(1);
        // This UI-tagged collider covers the second tap point.
        GameObject ui = Scenes.Child(null, "Panel", 0, 3);
        ui.tag = "UI";
        ui.AddComponent<BoxCollider2D>();
        // y 0.8 lies below the drop bar and y 3 hits the UI panel, so neither tap drops a bomb.
        Tap(0, 0.8f);
        Tap(0, 3);
        Assert.Empty(BombManager.bombs);
        Assert.Null(Find("Hint Canvas(Clone)"));
    }

    [Fact]
    public void DragPansCameraWithinItsLimits()
    {
        Load(1);
        for (int drag = 0; drag < 2; drag++)
        {
            // Each drag moves 100 pixels up on screen. Two drags bring the camera to its bottom
            // limit of -3 and stop it there.
            Host.Touch(TouchPhase.Moved, new Vector2(240, 400), new Vector2(0, 100));
            Host.Step();
        }
        Assert.Equal(-3f, Camera.main.transform.position.y, 3);
        // A 50-pixel drag the other way moves the camera back up by exactly 1.3.
        Host.Touch(TouchPhase.Moved, new Vector2(240, 400), new Vector2(0, -50));
        Host.Step();
        Assert.Equal(-3f + 1.3f, Camera.main.transform.position.y, 3);
        // In landscape, three more drags must still stop at the same limit of -3.
        Screen.width = 800;
        Screen.height = 480;
        Screen.orientation = ScreenOrientation.LandscapeRight;
        for (int drag = 0; drag < 3; drag++)
        {
            Host.Touch(TouchPhase.Moved, new Vector2(400, 240), new Vector2(0, 100));
            Host.Step();
        }
        Assert.Equal(-3f, Camera.main.transform.position.y, 3);
    }

    [Fact]
    public void BombOffScreenIsCulledAndReused()
    {
        Load(1);
        // x 2.8 maps to screen x (2.8/3 + 1) × 240 ≈ 464, close to the right edge, so the bomb
        // falls out of view.
        Tap(2.8f, 2);
        GameObject bomb = BombManager.bombs.Single().gameObject;
        // Within three seconds the bomb is deactivated and taken off the list. The next drop
        // reuses the same object and activates it again.
        Host.Run(3);
        Assert.Empty(BombManager.bombs);
        Assert.False(bomb.activeSelf);
        Tap(2.8f, 2);
        Assert.Same(bomb, BombManager.bombs.Single().gameObject);
        Assert.True(bomb.activeSelf);
    }

    [Fact]
    public void BombOnGroundStaysAndOnCubeExplodes()
    {
        Load(1);
        // A bomb dropped at x 1.2 lands on the ground and stays active at y 0.
        Tap(1.2f, 2);
        Host.Run(1);
        GameObject first = BombManager.bombs.Single().gameObject;
        Assert.True(first.activeSelf);
        Assert.Equal(0f, first.transform.position.y, 1);
        Transform cube = Find("Cube").transform;
        // A bomb on the cube explodes and goes inactive. It pushes the cube left past -0.5 and the
        // first bomb right past 1.2.
        Tap(0, 2);
        Host.Run(0.5f);
        Assert.False(BombManager.bombs.Last().gameObject.activeSelf);
        Assert.True(cube.position.x < -0.5f);
        Assert.True(first.transform.position.x > 1.2f);
    }

    [Fact]
    public void SpawnerDropsCubesOnTimeAndWaitsWhilePaused()
    {
        Load(1);
        Transform objects = Find("Objects").transform;
        // Moving Objects to x 1 shows that the spawned cube is still placed at world x 0.
        objects.position = new Vector3(1, 0, 0);
        // At 1.9 seconds there is one body; by 2.1 seconds a second cube has appeared above y 2.
        Host.Run(1.9f);
        Assert.Single(objects.GetComponentsInChildren<Rigidbody2D>());
        Host.Run(0.2f);
        Assert.Equal(2, objects.GetComponentsInChildren<Rigidbody2D>().Length);
        Assert.True(objects.GetComponentsInChildren<Transform>().Last().position.y > 2);
        Assert.Equal(0f, objects.GetComponentsInChildren<Transform>().Last().position.x);
        // The six paused seconds do not move the spawner on: 4.7 more seconds bring no cube, and
        // the next one comes within a further 0.4 seconds.
        Click("Pause");
        Host.Run(6);
        Click("Pause");
        Host.Run(4.7f);
        Assert.Equal(2, objects.GetComponentsInChildren<Rigidbody2D>().Length);
        Host.Run(0.4f);
        Assert.Equal(3, objects.GetComponentsInChildren<Rigidbody2D>().Length);
    }

    [Fact]
    public void LevelCompletesWhenNoCubeIsLeft()
    {
        Load(1);
        Win();
        // Winning removes the spawner, fills in the panel texts, shows the high score banner, logs
        // the score submission and turns on the blur.
        Assert.NotNull(Find("Win_Effect(Clone)"));
        Assert.Null(Find("Spawner"));
        Assert.Equal("Level Complete!", Panel("Header"));
        Assert.Equal("Score: 1", Panel("Score"));
        Assert.Equal("High Score: 1", Panel("High Score"));
        Assert.True(Part<Text>("Completion Panel Canvas(Clone)", "High Score Banner").enabled);
        Assert.Equal("Continue", Panel("Continue/Text"));
        Assert.Contains("DummyClient.SubmitScore(YOUR_LEADERBOARD_ID_LEVEL_1, 1)", Log);
        Assert.True(Find("Game UI Blur").GetComponent<BlurOptimized>().enabled);
        // Restart clears the statics, so the values checked after the reload must have been read
        // back from the save file.
        Restart();
        Load(1);
        Assert.True(SaveManager.FindLevel(1).complete);
        Assert.Equal(1, SaveManager.FindLevel(1).highScore);
        Assert.True(SaveManager.FindLevel(2).unlocked);
    }

    [Fact]
    public void FewerBombsOrATieIsANewHighScore()
    {
        Load(1);
        Win();
        Load(1);
        // The extra off-screen bomb makes the score 2, which does not beat the stored 1. The later
        // win with one bomb ties it and shows the banner again.
        Tap(2.8f, 2);
        Win();
        Assert.Equal("Score: 2", Panel("Score"));
        Assert.Equal("High Score: 1", Panel("High Score"));
        Assert.False(Part<Text>("Completion Panel Canvas(Clone)", "High Score Banner").enabled);
        Load(1);
        Win();
        Assert.True(Part<Text>("Completion Panel Canvas(Clone)", "High Score Banner").enabled);
        Assert.Equal(1, SaveManager.FindLevel(1).highScore);
    }

    [Fact]
    public void LastLevelHasNoLeaderboardAndLeadsHome()
    {
        // Level 50 logs no score submission. Its leaderboards button opens the general board, and
        // Continue goes home to scene 0 with no exception logged.
        Load(50);
        Win();
        Assert.DoesNotContain("SubmitScore", Log);
        Assert.Equal(0, GameManager.levelCount);
        Click("GPG Leaderboards");
        Assert.Contains("DummyClient.ShowLeaderboardUI()", Log);
        Click("Continue");
        Assert.Equal(0, Scene);
        Assert.DoesNotContain("Exception", Log);
    }

    [Fact]
    public void CompletionPanelButtons()
    {
        Load(1);
        Win();
        // The panel's buttons in turn: leaderboards for level 1, Restart reloads level 1 with its
        // cube, Home opens scene 0, and Continue moves on to level 2.
        Click("GPG Leaderboards");
        Assert.Contains("DummyClient.ShowLeaderboardUI(YOUR_LEADERBOARD_ID_LEVEL_1)", Log);
        Click("Buttons/Restart");
        Assert.Equal(1, Scene);
        Assert.NotNull(Find("Cube"));
        Win();
        Click("Buttons/Home");
        Assert.Equal(0, Scene);
        Load(1);
        Win();
        Click("Continue");
        Assert.Equal(2, Scene);
        Assert.Equal("2", Hud("Level ID"));
    }

    [Fact]
    public void PauseFreezesAndResumes()
    {
        Load(1);
        Tap(0, 3);
        Click("Pause");
        Tap(0, 2);
        // Only one bomb is listed across the taps around the pause. Its position holds while the
        // time scale is 0 and changes within 0.2 seconds of resuming.
        Vector3 bomb = BombManager.bombs.Single().position;
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Find("Pause Menu").activeSelf);
        Assert.True(Find("Pause Menu").GetComponent<Collider2D>().enabled);
        Assert.True(Camera.main.GetComponent<BlurOptimized>().enabled);
        Host.Run(1);
        Assert.Equal(bomb, BombManager.bombs.Single().position);
        Click("Pause");
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(Find("Pause Menu"));
        Assert.False(Camera.main.GetComponent<BlurOptimized>().enabled);
        Host.Run(0.2f);
        Assert.NotEqual(bomb, BombManager.bombs.Single().position);
    }

    [Fact]
    public void HudNavigation()
    {
        Load(1);
        Win();
        // Continue after winning level 1 opens level 2, so Previous Level is enabled there.
        Click("Continue");
        Click("Pause");
        Click("Previous Level");
        Assert.Equal(1, Scene);
        // Leaving a level from the pause menu puts the time scale back to 1.
        Assert.Equal(1f, Time.timeScale);
        Click("Pause");
        Click("Next Level");
        Assert.Equal(2, Scene);
        Tap(2.8f, 2);
        // Restart clears the bomb just dropped and empties the score text.
        Click("Restart");
        Assert.Equal(2, Scene);
        Assert.Empty(BombManager.bombs);
        Assert.Equal("", Hud("Score/Text"));
        int plays = StatsManager.levelPlays;
        // LoadScene adds one to levelPlays at once, before the next step.
        Manager.LoadScene(GameManager.levelCount);
        Assert.Equal(plays + 1, StatsManager.levelPlays);
        Host.Step();
        Click("Pause");
        // Home from the pause menu sets loadLevelSelection.
        Click("Home");
        Assert.Equal(0, Scene);
        Assert.True(GameManager.loadLevelSelection);
    }
}
