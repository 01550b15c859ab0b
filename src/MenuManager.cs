/*
 * Builds the level's in-game UI and its completion screen. Start instantiates the Canvas and
 * Completion Panel Canvas prefabs from Resources and finds their parts by object name. It fills in
 * the level number, wires Home, Previous Level, Next Level, Restart and Pause to GameManager, and
 * attaches each canvas to the camera named for it. OpenPausePanel and OpenCompletionPanel act on
 * the objects Start stored, so Start must run first. OpenCompletionPanel also fills the completion
 * texts from LanguageManager phrases, appends the scores and wires that panel's buttons.
 */
using UnityEngine;
using GooglePlayGames.BasicApi;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityStandardAssets.ImageEffects;

public class MenuManager : MonoBehaviour
{
    [SerializeField] private GameManager gm;
    [SerializeField] private LanguageManager lm;
    public Text scoreText;
    /// <summary>
    /// Both are set in Start from Resources prefabs; pauseMenu is the direct child of canvas named
    /// Pause Menu.
    /// </summary>
    private GameObject canvas, pauseMenu;
    public GameObject completionCanvas;
    /// <summary>
    /// camBlur sits on the main camera and is toggled by the pause panel. gameUIcamBlur sits on the
    /// Game UI Blur camera and is toggled by the completion panel. Either stays null if no such
    /// camera or component exists.
    /// </summary>
    private BlurOptimized camBlur, gameUIcamBlur;

    private void Start()
    {
        canvas = Instantiate(Resources.Load("Canvas")) as GameObject;
        completionCanvas = Instantiate(Resources.Load("Completion Panel Canvas")) as GameObject;
        // GetComponentInChildren<Transform> returns the canvas's own transform first, and Find
        // with a plain name searches only its direct children.
        pauseMenu = canvas.GetComponentInChildren<Transform>().Find("Pause Menu").gameObject;
        // This scan skips inactive objects and runs before the pause menu is hidden, so buttons
        // under an active pause menu are still wired.
        Transform[] allChildren = canvas.GetComponentsInChildren<Transform>();
        foreach (var child in allChildren)
        {
            if (child.name == "Home")
            {
                child.GetComponent<Button>().onClick.AddListener(delegate
                { 
                    GameManager.OpenLevelPanel();
                });
            }
            if (child.name == "Level ID") child.GetComponent<Text>().text = GameManager.levelCount.ToString();
            if (child.name == "Previous Level")
            {
                if (GameManager.levelCount - 1 > 0)
                    child.GetComponent<Button>().onClick.AddListener(delegate
                    { 
                        // The level number is read when the button is clicked, not when the
                        // listener is added. Example: on level 3 this loads level 2. On level 1, 0
                        // is not above 0, so the button is disabled and its Shadow child hidden
                        // instead.
                        gm.LoadScene(GameManager.levelCount - 1);
                    });
                else
                {
                    child.GetComponent<Button>().interactable = false;
                    child.GetComponentInChildren<Transform>().Find("Shadow").gameObject.SetActive(false); 
                }
            }
            if (child.name == "Next Level")
            {
                // Next Level works only if a following level exists within maxLevelBuildIndex and
                // its SaveManager record is unlocked; otherwise it is disabled like Previous
                // Level. Example: with maxLevelBuildIndex 10, level 10 always gets a disabled
                // button.
                if (GameManager.levelCount + 1 <= GameManager.maxLevelBuildIndex)
                {
                    if (SaveManager.levels.Find(x => x.levelID == GameManager.levelCount + 1).unlocked)
                    {
                        child.GetComponent<Button>().onClick.AddListener(delegate
                        { 
                            gm.LoadScene(GameManager.levelCount + 1);
                        });
                    }
                    else
                    {
                        child.GetComponent<Button>().interactable = false;
                        child.GetComponentInChildren<Transform>().Find("Shadow").gameObject.SetActive(false); 
                    }
                }
                else
                {
                    child.GetComponent<Button>().interactable = false;
                    child.GetComponentInChildren<Transform>().Find("Shadow").gameObject.SetActive(false);
                }
            }
        }
        pauseMenu.SetActive(false);
        camBlur = Camera.main.GetComponent<BlurOptimized>();
        // Cameras are matched by name; if several share a name, the last one in the list is kept.
        for (var i = 0; i < Camera.allCamerasCount; i++)
        {
            if (Camera.allCameras[i].name == "Game UI Blur")
            {
                canvas.GetComponent<Canvas>().worldCamera = Camera.allCameras[i];
                gameUIcamBlur = Camera.allCameras[i].GetComponent<BlurOptimized>();
            }

            if (Camera.allCameras[i].name == "Completion UI Blur")
                completionCanvas.GetComponent<Canvas>().worldCamera = Camera.allCameras[i];
        }
        scoreText = canvas.transform.Find("Labels").Find("Score").Find("Text").GetComponent<Text>();
        // Only the neon theme changes the score colour; any other theme keeps the prefab's colour.
        switch (ThemeManager.activeTheme.name)
        {
            case "neon":
                scoreText.color = Color.white;
                break;
        }
        // A second pass over Button components, which also skips inactive objects.
        Button[] buttons = canvas.GetComponentsInChildren<Button>();
        for (var i = 0; i < buttons.Length; i++)
        {
            if (buttons[i].name == "Restart")
                buttons[i].onClick.AddListener(delegate
                {
                    gm.RestartLevel();
                });
            if (buttons[i].name == "Pause")
                buttons[i].onClick.AddListener(delegate
                { 
                    gm.PauseLevel();
                });
        }
    }

    public void OpenPausePanel()
    {
        // Each call flips the menu, its collider and the main-camera blur, so two calls restore
        // the previous state.
        pauseMenu.SetActive(!pauseMenu.activeSelf);
        pauseMenu.GetComponent<Collider2D>().enabled = !pauseMenu.GetComponent<Collider2D>().enabled;
        if (camBlur != null)
            camBlur.enabled = !camBlur.enabled;
    }

    public void OpenCompletionPanel(bool newHighScoreSet, int highScore, int score)
    {
        completionCanvas.SetActive(true);
        Button gpgLb = completionCanvas.transform.Find("Completion Panel").Find("Buttons").Find("GPG Leaderboards")
            .GetComponent<Button>();
        if (gpgLb != null)
        {
            gpgLb.onClick.AddListener(delegate
            {
                GPGServicesManager.ShowCurrentLevelLeaderboardUI();
            });
        }

        // Flips the game UI blur, so a first call turns it on if it started off.
        gameUIcamBlur.enabled = !gameUIcamBlur.enabled;
        Text newHighScoreBanner = null;
        Text hsText = null;
        Text scText = null;
        // Collected after the canvas is activated, since GetComponentsInChildren skips inactive
        // objects. Labels are matched by name and localized here, and the two score labels are
        // kept for their numbers.
        Text[] children = completionCanvas.GetComponentsInChildren<Text>();
        for (var i = 0; i < children.Length; i++)
        {
            switch (children[i].name)
            {
                case "Header":
                    children[i].text = lm.GetPhrase("completion_text");
                    break;
                case "Score":
                    scText = children[i];
                    children[i].text = lm.GetPhrase("score_text") + ": ";
                    break;
                case "High Score":
                    hsText = children[i];
                    children[i].text = lm.GetPhrase("high_score_text") + ": ";
                    break;
                case "High Score Banner":
                    newHighScoreBanner = children[i];
                    children[i].text = lm.GetPhrase("high_score_banner_text");
                    break;
            }
        }

        // Inserting at the end appends, so a phrase "Score" and a score of 120 give "Score: 120".
        if (scText != null) scText.text = scText.text.Insert(scText.text.Length, score.ToString());
        if (hsText != null) hsText.text = hsText.text.Insert(hsText.text.Length, highScore.ToString());
        newHighScoreBanner.enabled = false;
        // The banner is shown only when the caller reports a new high score.
        if (newHighScoreBanner != null && newHighScoreSet) newHighScoreBanner.enabled = true;
        Button[] buttons = completionCanvas.GetComponentsInChildren<Button>();
        for (var i = 0; i < buttons.Length; i++)
        {
            if (buttons[i].name == "Restart")
            {
                buttons[i].GetComponentInChildren<Text>().text = lm.GetPhrase("restart_text");
                buttons[i].onClick.AddListener(delegate
                {
                    gm.RestartLevel();
                    gm.sm.PlayMenuSFX("startlevel");
                });
            }
            if (buttons[i].name == "Continue")
            {
                buttons[i].GetComponentInChildren<Text>().text = lm.GetPhrase("continue_text");
                buttons[i].onClick.AddListener(delegate
                {
                    // Loads the scene for whatever GameManager.levelCount holds at click time.
                    gm.LoadScene(GameManager.levelCount);
                    gm.sm.PlayMenuSFX("startlevel");
                });
            }
            if (buttons[i].name == "Home")
            {
                buttons[i].GetComponentInChildren<Text>().text = lm.GetPhrase("home_text");
                buttons[i].onClick.AddListener(delegate
                {
                    GameManager.OpenHomePanel();
                });
            }
        }
    }
}
