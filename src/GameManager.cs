/*
 * Drives a level's lifecycle: Awake takes the level number from the scene build index and reads
 * save data, Start creates the persistent sound and loop controllers if they are absent, and
 * OnGameEnd records the result, shows an ad every fifth win, opens the completion panel and
 * unlocks the next level. Scene changes go through LoadScene, RestartLevel or OpenHomePanel, which
 * reset the time scale and clear the static bomb and object pools first.
 */
using UnityEngine;

using System;


using UnityEngine.SceneManagement;
using GooglePlayGames;

public class GameManager : MonoBehaviour {

    [SerializeField]
    private MenuManager mm;
   
    [SerializeField]
    private GoogleAdsServicesManager gasm;

    [SerializeField]
    private GPGServicesManager gpgsm;

    public SoundManager sm;

    private string releaseVersion = "1.1";

    /// <summary>
    /// Static so it survives scene reloads; it counts wins toward the next interstitial.
    /// </summary>
    private static int adShowCounter;
    public static bool loadLevelSelection = false;

    private int count;

    public bool paused = false;

    private bool levelPlaySuccess;

    //**PUBLIC**//
    public static int maxLevelBuildIndex = 50;
    public static int levelCount;    

    /// <summary>
    /// The setter ignores the assigned value: each assignment adds exactly one to count and
    /// refreshes the score text, so bombCount++ counts one bomb.
    /// </summary>
    public int bombCount {
        get {
            return count;
        }
        set {
            count++;
            mm.scoreText.text = count.ToString ();
        }
    }

	public void SendEmail(){
        string email = "feedback@studio.example";
        string subject = "Knock-Off " + releaseVersion +  " - Feedback";
        string body = "What's on your mind?";
        Application.OpenURL ("mailto:" + email + "?subject=" + subject + "&body=" + body);
	}

	public void OpenLink(string link){
		Application.OpenURL (link);
	}

    void Start()
    {
        if (!GameObject.Find("SoundManager"))
        {
            
            GameObject go = GameObject.Instantiate(Resources.Load("Prefabs/SoundManager") as GameObject);
            // Instantiate appends "(Clone)"; removing it lets GameObject.Find locate the persisted
            // object by its plain name, so later scenes skip creating a duplicate.
            go.name = go.name.Remove("SoundManager".Length, "(Clone)".Length);
            go.AddComponent<DontDestroyOnLoad>();
        }

        if (!GameObject.Find("MyEverloopController"))
        {
            GameObject go = GameObject.Instantiate(Resources.Load("Prefabs/MyEverloopController") as GameObject);
            go.name = go.name.Remove("MyEverloopController".Length, "(Clone)".Length);
            go.AddComponent<DontDestroyOnLoad>();
        }

        sm = GameObject.Find("SoundManager").GetComponent<SoundManager>();
    }

    void Awake(){
        // Set in Awake so that Start methods elsewhere, such as GameUIManager's, read this scene's
        // level.
        levelCount = SceneManager.GetActiveScene().buildIndex;
        SaveManager.Read(SaveManager.saveDataFilePath);
    }

    public void OnGameEnd()
    {
        sm.PlayMenuSFX("win");
        bool newHighScore = false;
        levelPlaySuccess = true;
        
        int pastHighScore = SaveManager.levels.Find(x => x.levelID == levelCount).highScore;
        SaveManager.levels.Find(x => x.levelID == levelCount).complete = true;
        // Fewer bombs is better, and a tie also counts as new: e.g. a previous 5 and 4 bombs now
        // stores 4 and reports a new high score.
        if (pastHighScore >= bombCount)
        {
            SaveManager.levels.Find(x => x.levelID == levelCount).highScore = bombCount;
            pastHighScore = bombCount;
            newHighScore = true;
        }

        if (GPGServicesManager.leaderboards.Find(x => x.levelID == levelCount).leaderboardID != null)
        {

            gpgsm.PostScore(bombCount, GPGServicesManager.leaderboards.Find(x => x.levelID == levelCount).leaderboardID);
        }
 
        GameObjectUtil.ClearObjectPools();
		BombManager.ClearObjectPools ();

        adShowCounter++;

        // The counter reaches 5 on the fifth win, shows the ad and restarts at 0.
        if (adShowCounter > 4)
        {
            adShowCounter = 0;
            gasm.ShowInterstitialAd();
        }

        mm.OpenCompletionPanel(newHighScore, pastHighScore, bombCount);
        Progress.CheckProgress(new LevelPlay {bombCount = bombCount, levelPlayed = levelCount, success = levelPlaySuccess });
        // After the last level index, levelCount wraps to 0, the scene OpenHomePanel loads;
        // otherwise the next level is unlocked before the save is updated.
        if (levelCount >= maxLevelBuildIndex)
        {
            
            levelCount = 0;
        }
        else
        {
            levelCount++;
            SaveManager.levels.Find(x => x.levelID == levelCount).unlocked = true;
        }

        SaveManager.UpdateLevelData();
    }    

    public void LoadScene(int level){
        // Reloading the current level without winning it reports a failed play; index 0 is
        // skipped.
        if (levelCount != 0 && level == levelCount && levelPlaySuccess == false)
        {
            Progress.CheckProgress(new LevelPlay { bombCount = bombCount, levelPlayed = levelCount, success = false });
        }
        Time.timeScale = 1;
        GameObjectUtil.ClearObjectPools ();
		BombManager.ClearObjectPools ();
        Resources.UnloadUnusedAssets();
        ObjectManager.ClearObjects();
		// LoadScene finishes on the next frame, so the loop below still sees the current scene and
		// detaches its objects tagged "Objects" from their parents.
		SceneManager.LoadScene (level);
        for (int i = 0; i < GameObject.FindObjectsOfType<Transform>().Length; i++)
        {
            if (GameObject.FindObjectsOfType<Transform>()[i].gameObject.tag == "Objects")
            {
                GameObject.FindObjectsOfType<Transform>()[i].SetParent(null);
            }
        }
    }

	public void RestartLevel(){
        Time.timeScale = 1;
		GameObjectUtil.ClearObjectPools ();
        BombManager.ClearObjectPools();
        Resources.UnloadUnusedAssets();
        ObjectManager.ClearObjects();
       ObjectPool.ClearAllPoolInstances();
       SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex);
       for (int i = 0; i < GameObject.FindObjectsOfType<Transform>().Length; i++)
       {
           if (GameObject.FindObjectsOfType<Transform>()[i].gameObject.tag == "Objects")
           {
               GameObject.FindObjectsOfType<Transform>()[i].SetParent(null);
           }
       }
   }

    void OnEnable()
    {
        SceneManager.sceneLoaded += OnLevelFinishedLoading;
    }

    void OnDisable()
    {
        SceneManager.sceneLoaded -= OnLevelFinishedLoading;
    }

    /// <summary>
    /// Every scene load also empties the static bomb list, including loads not started here.
    /// </summary>
    void OnLevelFinishedLoading(Scene scene, LoadSceneMode mode)
    {
        BombManager.ClearObjectPools();
    }

    public static void OpenHomePanel(){
        Time.timeScale = 1;
        GameObjectUtil.ClearObjectPools ();
        BombManager.ClearObjectPools();
        Resources.UnloadUnusedAssets();
        ObjectManager.ClearObjects();
        SceneManager.LoadScene (0);
        for (int i = 0; i < GameObject.FindObjectsOfType<Transform>().Length; i++)
        {
            if (GameObject.FindObjectsOfType<Transform>()[i].gameObject.tag == "Objects")
            {
                GameObject.FindObjectsOfType<Transform>()[i].SetParent(null);
            }
        }
    }
    
    public static void OpenLevelPanel()
    {
        // The static flag outlives the scene load that OpenHomePanel starts.
        loadLevelSelection = true;
        OpenHomePanel();
    }

   public void PauseLevel()
   {

       // Toggles between frozen and normal time; the pause panel call runs on both pause and
       // resume.
       if (paused == false)
       {
           Time.timeScale = 0;
       }
       else if (paused == true)
       {
           Time.timeScale = 1;
       }

       paused = !paused;
       mm.OpenPausePanel();
   }
}
