/*
 * Loads the hint canvas prefab chosen by system language and current theme, and attaches it to the
 * camera named "Main Camera". It then leaves active only the hint for the current level, and only
 * when that level is 1, 3 or 13.
 */
using UnityEngine;

public class GameUIManager : MonoBehaviour {

    [SerializeField]
    private GameManager gm;
    [SerializeField]
    private MenuManager mm;

    public GameObject gameUICanvas;
        
    public static bool restarted = false;
       
    private int levelID;

    private GameObject hint;

    // Use this for initialization
    void Start () {
        levelID = GameManager.levelCount;

        string canvasStyle = "canvases";
        string themeStyle = "classic";

        // Spanish gets the "canvases-es" folder; every other language falls back to "canvases".
        switch (Application.systemLanguage)
        {
            case SystemLanguage.English:
                canvasStyle = "canvases";
                break;
            case SystemLanguage.Spanish:
                canvasStyle = "canvases-es";
                break;
            default:
                canvasStyle = "canvases";
                break;
        }
        switch (ThemeManager.theme.name)
        {
            case "classic":
                themeStyle = "Hint Canvas";
                break;
            case "neon":
                themeStyle = "Hint Canvas Neon";
                break;
            default:
                themeStyle = "Hint Canvas";
                break;
        }
        // The path is "Hint Canvases/<language folder>/<theme prefab>"; e.g. Spanish with the neon
        // theme loads "Hint Canvases/canvases-es/Hint Canvas Neon".
        gameUICanvas = Instantiate(Resources.Load("Hint Canvases/" + canvasStyle + "/" + themeStyle)) as GameObject;
        for (int i = 0; i < Camera.allCamerasCount; i++)
        {
            if (Camera.allCameras[i].name == "Main Camera")
            {
                gameUICanvas.GetComponent<Canvas>().worldCamera = Camera.allCameras[i];
            }
        }
        string[] hintsUnlocked = new string[] { "Hint 1", "Hint 3", "Hint 13" };
        Hint[] hints = gameUICanvas.GetComponentsInChildren<Hint>();
        foreach (Hint h in hints)
        {
            foreach (string s in hintsUnlocked)
            {
                // Each hint is tested against all three names, so even the matching hint is
                // switched off by the other names' passes; at level 3, "Hint 3" is kept when s is
                // "Hint 3" but disabled by the passes for "Hint 1" and "Hint 13".
                if (h.gameObject.name == s && h.gameObject.name == ("Hint " + levelID.ToString()))
                {
                    hint = h.gameObject;
                }
                else
                {
                    h.gameObject.SetActive(false);
                }
            }
        }
        // Re-enables the kept hint after the loop above switched it off.
        if (hint != null)
        {
            hint.gameObject.SetActive(false);
            if (hint.gameObject.name == "Hint 1")
            {
                hint.gameObject.SetActive(true);
            }
            else if (hint.gameObject.name == "Hint 3")
            {
                hint.gameObject.SetActive(true);
            }
            else if (hint.gameObject.name == "Hint 13")
            {
                hint.gameObject.SetActive(true);
            }
        }
    }   
}
