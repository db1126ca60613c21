/*
 * Shows eng_text on the attached Text when the saved "language" is 1 and chi_text when it is 0,
 * checking every frame so a language change shows without a reload; any other value leaves the
 * text as it is.
 */
using UnityEngine;
using UnityEngine.UI;
public class TextChanger : MonoBehaviour {
	Text text;
	public string eng_text;
	public string chi_text;
	
	void Start ()
	{
		if (PlayerPrefs.GetInt ("language") == 1)
		{
			eng();
		}
		if (PlayerPrefs.GetInt ("language") == 0) {
			chi();
		}

			
	}
	
	void Update ()
	{
		if (PlayerPrefs.GetInt ("language") == 1)
		{
			eng();
		}
		if (PlayerPrefs.GetInt ("language") == 0) {
			chi();
		}

	}

	void eng () {
		text = GetComponent <Text>();
		text.text = eng_text;
	}

	void chi () {
		text = GetComponent <Text>();
		text.text = chi_text;
	}

}
