/*
 * Keeps the game's four themes as shared static objects and applies the saved theme when the scene
 * starts. Awake rebuilds the themes list and sets each theme's ID and name. Start then reads
 * SaveManager.themeUsed, picks the matching theme, and for any theme other than classic swaps the
 * scene's main camera for a themed camera prefab loaded from Resources. Because the Theme objects
 * are static, their unlocked flags outlive a scene, and ResetThemeData only has an effect once
 * Awake has filled the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class ThemeManager : MonoBehaviour {
	/// <summary>
	/// These are static, so the same four Theme objects and their unlocked flags are shared by
	/// every ThemeManager and survive scene loads.
	/// </summary>
	public static Theme classic = new Theme();
	public static Theme neon = new Theme();
	public static Theme chromatic = new Theme();
	public static Theme sepia = new Theme();
	/// <summary>
	/// Stays classic until Start reads the saved choice; Start writes this field directly, which
	/// skips the save call that activeTheme makes.
	/// </summary>
	public static Theme theme = classic;

	public static List<Theme> themes = new List<Theme>();

	/// <summary>
	/// Fixed at 4 to match the four themes that Awake adds; it is not counted from the list.
	/// </summary>
	public static int themesTotal = 4;

	public class Theme {
		public short ID;
		public string name;
		public bool unlocked;
	}
	/// <summary>
	/// Assigns the theme first and then calls SaveManager.UpdateThemeData, so that call already
	/// sees the new value.
	/// </summary>
	public static Theme activeTheme {
		set
		{
			theme = value;
			SaveManager.UpdateThemeData();
		}
		get
		{return theme;}
	}
	/// <summary>
	/// Clears the list first so that a second run of Awake adds no duplicates; only classic is
	/// forced to unlocked, and the other themes keep their flags.
	/// </summary>
	void Awake () {
		themes.Clear();
		classic.ID = 0;
		classic.name = "classic";
		classic.unlocked = true;
		themes.Add (classic);

		neon.ID = 1;
		neon.name = "neon";
		themes.Add (neon);

		chromatic.ID = 2;
		chromatic.name = "chromatic";
		themes.Add (chromatic);

		sepia.ID = 3;
		sepia.name = "sepia";
		themes.Add (sepia);
	}

	/// <summary>
	/// Unlocks classic (ID 0) and locks every other theme in the list; if Awake has not run yet,
	/// the list is empty and nothing changes.
	/// </summary>
	public static void ResetThemeData() {
		foreach(Theme t in themes) 
		{
			if(t.ID == 0)
				t.unlocked = true;
			else
				t.unlocked = false;
		}
	}

	void Start(){
		// Maps the saved index to a theme: 0 is classic, 1 neon, 2 chromatic and 3 sepia; any
		// other value, such as 7, falls back to classic.
		switch (SaveManager.themeUsed) {
		case 0:
			theme = classic;
			break;
		case 1:
			theme = neon;
			break;
		case 2:
			theme = chromatic;
			break;
		case 3: 
			theme = sepia;
			break;
		default:
			theme = classic;
			break;
		}
			
		
		Transform background = null;
		// Switches on the name set in Awake; classic keeps the scene's own camera unchanged.
		switch(theme.name) {
		case "classic" : 
			break;
		case "neon":
			// Replaces the main camera with the neon prefab camera, and copies the PanCamera
			// limits and speed across if the old camera has a PanCamera.
			GameObject newCamera = Instantiate(Resources.Load("Neon Main Camera")) as GameObject;
			if(Camera.main.gameObject.GetComponent<PanCamera>() != null){
				float bottomLimit = Camera.main.gameObject.GetComponent<PanCamera>().bottomLimit;
				float topLimit = Camera.main.gameObject.GetComponent<PanCamera>().topLimit;
				float speed = Camera.main.gameObject.GetComponent<PanCamera>().speed;
				newCamera.AddComponent<PanCamera>();
				newCamera.GetComponent<PanCamera>().bottomLimit = bottomLimit;
				newCamera.GetComponent<PanCamera>().topLimit = topLimit;
				newCamera.GetComponent<PanCamera>().speed = speed;
			}
			// GetComponentsInChildren also returns the camera itself; the blur object is moved to
			// the new camera before the old camera is destroyed, because destroying a GameObject
			// destroys its children too.
			Transform[] cameraChildren = Camera.main.gameObject.GetComponentsInChildren<Transform> ();
			foreach (Transform c in cameraChildren) {
				if (c.name == "Game UI Blur") {
					background = c;
					background.SetParent(newCamera.transform);
				}
			}

			Destroy (Camera.main.gameObject);
			// Neon also turns white every ground sprite under the object tagged Levels, except
			// those whose names contain Unstable, Bouncy or Icy.
			Transform[] levelElements = GameObject.FindWithTag("Levels").GetComponentsInChildren<Transform> ();
			foreach (Transform c in levelElements) {
				if (c.GetComponent<SpriteRenderer> () != null && c.name.Contains ("Ground") && !(c.name.Contains ("Unstable")) && !(c.name.Contains("Bouncy")) && !(c.name.Contains("Icy"))) {
					c.GetComponent<SpriteRenderer> ().color = Color.white;
				}
			}
			break;
		case "chromatic":
			// The same camera swap as neon, using the chromatic prefab, but ground colours are
			// left as they are.
			GameObject newCamera2 = Instantiate(Resources.Load("Chromatic Main Camera")) as GameObject;
			if(Camera.main.gameObject.GetComponent<PanCamera>() != null){
				float bottomLimit = Camera.main.gameObject.GetComponent<PanCamera>().bottomLimit;
				float topLimit = Camera.main.gameObject.GetComponent<PanCamera>().topLimit;
				float speed = Camera.main.gameObject.GetComponent<PanCamera>().speed;
				newCamera2.AddComponent<PanCamera>();
				newCamera2.GetComponent<PanCamera>().bottomLimit = bottomLimit;
				newCamera2.GetComponent<PanCamera>().topLimit = topLimit;
				newCamera2.GetComponent<PanCamera>().speed = speed;
			}
			Transform[] cameraChildren2 = Camera.main.gameObject.GetComponentsInChildren<Transform> ();
			foreach (Transform c in cameraChildren2) {
				if (c.name == "Game UI Blur") {
					background = c;
					background.SetParent(newCamera2.transform);
				}
			}
			Destroy (Camera.main.gameObject);
			break;
		case "sepia" :
			// The same camera swap, using the sepia prefab.
			GameObject newCamera3 = Instantiate(Resources.Load("Sepia Main Camera")) as GameObject;
			if(Camera.main.gameObject.GetComponent<PanCamera>() != null){
				float bottomLimit = Camera.main.gameObject.GetComponent<PanCamera>().bottomLimit;
				float topLimit = Camera.main.gameObject.GetComponent<PanCamera>().topLimit;
				float speed = Camera.main.gameObject.GetComponent<PanCamera>().speed;
				newCamera3.AddComponent<PanCamera>();
				newCamera3.GetComponent<PanCamera>().bottomLimit = bottomLimit;
				newCamera3.GetComponent<PanCamera>().topLimit = topLimit;
				newCamera3.GetComponent<PanCamera>().speed = speed;
			}
			Transform[] cameraChildren3 = Camera.main.gameObject.GetComponentsInChildren<Transform> ();
			foreach (Transform c in cameraChildren3) {
				if (c.name == "Game UI Blur") {
					background = c;
					background.SetParent(newCamera3.transform);
				}
			}
			Destroy (Camera.main.gameObject);
			break;
		}
	}
}
