using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// The build's scenes, made in code as their scene files would make them (index 0 is home, 1 to
/// GameManager.maxLevelBuildIndex the levels), and the UI's part of a click.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Host.RegisterScene(0, Home);
        for (int i = 1; i <= GameManager.maxLevelBuildIndex; i++) Host.RegisterScene(i, Level);
    }

    /// <summary>
    /// Loads a build index as the editor does; as the game's own loads do, time runs again and the
    /// static lists of the scene left are cleared.
    /// </summary>
    public static void Load(int buildIndex)
    {
        Time.timeScale = 1;
        GameObjectUtil.ClearObjectPools();
        BombManager.ClearObjectPools();
        ObjectManager.ClearObjects();
        SceneManager.LoadScene(buildIndex);
    }

    /// <summary>
    /// Sets a serialized field, as a scene file does.
    /// </summary>
    public static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    /// <summary>
    /// Invokes the active, interactable Button whose path ends with the name; of several, the last
    /// made, which is drawn on top.
    /// </summary>
    public static bool Click(string name)
    {
        Button button = Object.FindObjectsOfType<Button>().LastOrDefault(b => b.interactable && b.enabled && ("/" + Path(b.transform)).EndsWith("/" + name));
        if (button != null) button.onClick.Invoke();
        return button != null;
    }

    public static string Path(Transform t)
    {
        return (t.parent == null ? "" : Path(t.parent) + "/") + t.name;
    }

    public static GameObject Child(GameObject parent, string name, float x, float y)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent == null ? null : parent.transform, false);
        child.transform.localPosition = new Vector3(x, y, 0);
        return child;
    }

    static void Home()
    {
        GameObject manager = new GameObject("GameManager");
        SaveManager save = manager.AddComponent<SaveManager>();
        manager.AddComponent<ThemeManager>();
        manager.AddComponent<LanguageManager>();
        GameManager gm = manager.AddComponent<GameManager>();
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        new GameObject("Feedback").AddComponent<Button>().onClick.AddListener(gm.SendEmail);
        new GameObject("Reset Save Data").AddComponent<Button>().onClick.AddListener(save.ResetSaveDataButton);
        new GameObject("Level Selection") { tag = "Levels" };
        string[] names = { "Classic", "Neon", "Chromatic", "Sepia" };
        ThemeManager.Theme[] themes = { ThemeManager.classic, ThemeManager.neon, ThemeManager.chromatic, ThemeManager.sepia };
        for (int i = 0; i < names.Length; i++)
        {
            ThemeManager.Theme theme = themes[i];
            GameObject button = new GameObject(names[i]);
            button.AddComponent<Button>().onClick.AddListener(() => ThemeManager.activeTheme = theme);
            button.AddComponent<ThemeButton>().theme = theme;
        }
        new GameObject("Website").AddComponent<Button>().onClick.AddListener(() => gm.OpenLink("https://studio.example"));
    }

    /// <summary>
    /// A ground with a cube on it, a spawner above them and the Drop Bar between.
    /// </summary>
    public static void Level()
    {
        GameObject manager = new GameObject("GameManager");
        manager.AddComponent<SaveManager>();
        manager.AddComponent<ThemeManager>();
        LanguageManager lm = manager.AddComponent<LanguageManager>();
        manager.AddComponent<SmartGroundManager>();
        GoogleAdsServicesManager gasm = manager.AddComponent<GoogleAdsServicesManager>();
        GPGServicesManager gpgsm = manager.AddComponent<GPGServicesManager>();
        GameManager gm = manager.AddComponent<GameManager>();
        MenuManager mm = manager.AddComponent<MenuManager>();
        GameUIManager guim = manager.AddComponent<GameUIManager>();
        TouchManager tm = manager.AddComponent<TouchManager>();
        BombManager bm = manager.AddComponent<BombManager>();
        Set(gm, "mm", mm);
        Set(gm, "gasm", gasm);
        Set(gm, "gpgsm", gpgsm);
        Set(mm, "gm", gm);
        Set(mm, "lm", lm);
        Set(guim, "gm", gm);
        Set(guim, "mm", mm);
        Set(tm, "bm", bm);
        Set(tm, "guim", guim);
        Set(bm, "gm", gm);

        GameObject camera = Child(null, "Main Camera", 0, 0);
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<PanCamera>();
        camera.AddComponent<BlurOptimized>().enabled = false;
        GameObject gameUIBlur = Child(camera, "Game UI Blur", 0, 0);
        gameUIBlur.AddComponent<Camera>();
        gameUIBlur.AddComponent<BlurOptimized>().enabled = false;
        Child(null, "Completion UI Blur", 0, 0).AddComponent<Camera>();

        GameObject level = Child(null, "Level", 0, 0);
        level.tag = "Levels";
        level.AddComponent<ResizeToScreen>();
        level.AddComponent<ObjectManager>();
        GameObject objects = Child(level, "Objects", 0, 0);
        GameObject ground = Child(level, "Ground", 0, -0.75f);
        ground.transform.localScale = new Vector3(3, 0.5f, 1);
        ground.AddComponent<BoxCollider2D>();
        ground.AddComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f);
        GameObject cube = Object.Instantiate(Resources.Load("Cube") as GameObject);
        cube.name = "Cube";
        cube.transform.SetParent(objects.transform, false);
        ObjectSpawner spawner = Child(level, "Spawner", 0, 3).AddComponent<ObjectSpawner>();
        Set(spawner, "gm", gm);
        Set(spawner, "spawnSpeed", 5f);
        Child(null, "Drop Bar", 0, 1);
        Set(Child(null, "Score Label", 0, 0).AddComponent<TranslateText>(), "phraseName", "score_text");
    }
}

/// <summary>
/// A home screen theme button: interactable once the save file read in the Awakes unlocks its theme.
/// </summary>
public class ThemeButton : MonoBehaviour
{
    public ThemeManager.Theme theme;

    void Start()
    {
        GetComponent<Button>().interactable = theme.unlocked;
    }
}
