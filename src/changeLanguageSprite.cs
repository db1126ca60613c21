using UnityEngine;

public class changeLanguageSprite : MonoBehaviour {

	public Sprite[] ImageSprites;
	// Use this for initialization
	void Start () {
		this.gameObject.GetComponent<UnityEngine.UI.Image>().sprite=ImageSprites[PlayerPrefs.GetInt("language")];;
	}
	
	// Update is called once per frame
	void Update () {
		// Re-read every frame so a language change swaps the image; ImageSprites needs an entry
		// for each language index.
		this.gameObject.GetComponent<UnityEngine.UI.Image>().sprite=ImageSprites[PlayerPrefs.GetInt("language")];
	}

}
