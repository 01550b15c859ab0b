using UnityEngine;

/// <summary>
/// Phrases from the strings resource of the device's language: Spanish has its own file, and every
/// other language gets the default one.
/// </summary>
public class LanguageManager : MonoBehaviour {

    private StringsContainer phrases;

    void Awake()
    {
        phrases = StringsContainer.Load(Application.systemLanguage == SystemLanguage.Spanish ? "Languages/strings-es" : "Languages/strings");
    }

    public string GetPhrase(string phraseName)
    {
        return System.Array.Find(phrases.Strings, s => s.name == phraseName).text;
    }
}
