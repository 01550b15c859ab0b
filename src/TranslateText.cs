/*
 * At Start, fills this object's Text with the LanguageManager phrase for phraseName, using the
 * LanguageManager found on GameManager.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent (typeof(Text))]
public class TranslateText : MonoBehaviour {
	[SerializeField]
	private string phraseName;
	[SerializeField]
	private LanguageManager lm;

	// Use this for initialization
	void Start () {
		lm = GameObject.Find ("GameManager").GetComponent<LanguageManager> ();
		this.gameObject.GetComponent<Text> ().text = lm.GetPhrase (phraseName);
	}
	

}
