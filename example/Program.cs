using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The start: loads the build index given (1 by default), then plays the commands read from
// standard input, one a line, and after each prints the active Texts, Buttons and hints.
Scenes.Register();
// With no argument, build index 1 is loaded; an argument that is not a whole number throws before
// any frame runs.
Scenes.Load(args.Length > 0 ? int.Parse(args[0]) : 1);
Host.Step();
Show();
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (word.Length == 0) continue;
    Console.WriteLine("> " + line);
    switch (word[0])
    {
        case "tap":
            // Began and Ended go out on separate frames, so scripts see the press and the release
            // apart.
            Vector2 at = new Vector2(Number(word[1]), Number(word[2]));
            Host.Touch(TouchPhase.Began, at);
            Host.Step();
            Host.Touch(TouchPhase.Ended, at);
            Host.Step();
            break;
        case "drag":
            Host.Touch(TouchPhase.Moved, new Vector2(Screen.width / 2, Screen.height / 2), new Vector2(Number(word[1]), Number(word[2])));
            Host.Step();
            break;
        case "click":
            // The name is taken from the whole line rather than the split words, so a name with
            // spaces stays whole.
            string name = line.Trim().Substring("click".Length).Trim();
            if (!Scenes.Click(name)) Console.WriteLine("no active, interactable button " + name);
            Host.Step();
            break;
        case "wait":
            Host.Run(Number(word[1]));
            break;
        case "load":
            Scenes.Load(int.Parse(word[1]));
            Host.Step();
            break;
        default:
            Console.WriteLine("commands: tap X Y, drag DX DY, click NAME, wait SECONDS, load N");
            // An unknown command prints the usage and skips Show.
            continue;
    }
    Show();
}

// Invariant culture, so "0.5" parses the same under any locale.
static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

static void Show()
{
    Console.WriteLine("scene " + SceneManager.GetActiveScene().buildIndex + ", " + Time.timeSinceLevelLoad.ToString("0.00", CultureInfo.InvariantCulture) + " s");
    foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
        if (text.enabled) Console.WriteLine("  text   " + Scenes.Path(text.transform) + ": " + text.text);
    foreach (Button button in UnityEngine.Object.FindObjectsOfType<Button>())
        Console.WriteLine("  button " + Scenes.Path(button.transform) + (button.interactable ? "" : " (not interactable)"));
    foreach (Hint hint in UnityEngine.Object.FindObjectsOfType<Hint>())
        Console.WriteLine("  hint   " + Scenes.Path(hint.transform));
}
