/*
 * Plays menu sound effects on the object's single AudioSource. Awake loads five clips from
 * Resources. PlayMenuSFX picks one by name, replaces the source's clip and starts it, so a new
 * sound cuts off the one playing, and any other name plays nothing.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

    private AudioSource source;

    //clips
    AudioClip winClip;
    AudioClip achievementunlockedClip;
    AudioClip playbuttonClip;
    AudioClip savedatawarningClip;
    AudioClip startlevelClip;

    void Awake()
    {
        source = GetComponent<AudioSource>();

        //load clips
        this.winClip = Resources.Load("Audio/SFX/win") as AudioClip;
        this.achievementunlockedClip = Resources.Load("Audio/SFX/achievementunlocked") as AudioClip;
        this.playbuttonClip = Resources.Load("Audio/SFX/playbutton") as AudioClip;
        this.savedatawarningClip = Resources.Load("Audio/SFX/savedatawarning") as AudioClip;
        this.startlevelClip = Resources.Load("Audio/SFX/startlevel") as AudioClip;
    }

    public static void PlayMenuSFXStatic(string sound)
    {
        // Looks up the object by the name SoundManager on every call, so for static callers an
        // active object with that name must exist in the scene.
        GameObject.Find("SoundManager").GetComponent<SoundManager>().PlayMenuSFX(sound);
    }

    public void PlayMenuSFX(string sound)
    {
        switch (sound)
        {
            case "achievementunlocked":
                source.clip = achievementunlockedClip;
                source.Play();
                break;

            case "playbutton":
                source.clip = playbuttonClip;
                source.Play();
                break;

            case "savedatawarning":
                source.clip = savedatawarningClip;
                source.Play();
                break;

            case "startlevel":
                source.clip = startlevelClip;
                source.Play();
                break;

            case "win":
                source.clip = winClip;
                source.Play();
                break;
        }
    }
}
