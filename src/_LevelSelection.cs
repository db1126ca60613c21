/*
 * Runs the level-selection screen. Awake sets "lastunlock" to 1 if it has never been saved, Start
 * hides that many lock overlays, and OnLevel saves the chosen index and shows its preview image.
 * OnLevelSelect loads the "Objective" scene only when lastunlock is at least the level index plus
 * one; otherwise it shows the locked dialog. That makes level 0 always playable.
 */
using UnityEngine;
using UnityEngine.UI;

public class _LevelSelection : MonoBehaviour {
	public GameObject[] Locks;
	public Sprite[] LevelImages;
	public Image levelImage;
	public GameObject UnlockDialogue;

	void Awake()
	{
		Time.timeScale = 1f;
		if(!PlayerPrefs.HasKey("lastunlock"))
			PlayerPrefs.SetInt ("lastunlock", 1);
	}

	void Start () {
	// For example, lastunlock 3 hides Locks[0] to Locks[2]. Locks needs at least lastunlock
	// entries, and this can reach 10 after level 8 is finished.
	for (int  i= 0; i < PlayerPrefs.GetInt("lastunlock") ; i++) {
				Locks [i].SetActive (false);
		}
	}
	
	void Update () {
		
	}
	public void onBack()
	{
		Application.LoadLevel ("CharacterSelection");
	}
	public void OnOkUnlockDialogue()
	{
		UnlockDialogue.SetActive (false);
	}
	public void OnLevel(int LevelNum)
	{
		PlayerPrefs.SetInt ("level", LevelNum);
		levelImage.sprite = LevelImages [LevelNum];
	}
	public void OnLevelSelect()
	{
		int unlock = PlayerPrefs.GetInt ("lastunlock");
		int l = PlayerPrefs.GetInt ("level");
		PlayerPrefs.SetInt ("level", l);
		// Every branch follows the same rule: level l is open when unlock is at least l + 1.
		if (l == 0) {
						Debug.Log ("level 1 pressed");

						Application.LoadLevel ("Objective");
				

		}
		else if(l == 1 && unlock >= 2) 
		{
						Application.LoadLevel ("Objective");
		}
		else if(l == 2 && unlock >= 3) 
		{
				Application.LoadLevel ("Objective");
		}
		else if(l == 3 && unlock >= 4) 
		{
				Application.LoadLevel ("Objective");
		}
		else if(l == 4 && unlock >= 5) 
		{
				Application.LoadLevel ("Objective");
		}
		else if(l == 5 && unlock >= 6) 
		{
				Application.LoadLevel ("Objective");
		}
		else if(l == 6 && unlock >= 7) 
		{
				Application.LoadLevel ("Objective");
		}
		else if(l == 7 && unlock >= 8) 
		{
				Application.LoadLevel ("Objective");
		}
		else if(l == 8 && unlock >= 9) 
		{
				Application.LoadLevel ("Objective");
		}
		else if(l == 9 && unlock >= 10) 
		{
				Application.LoadLevel ("Objective");
		}
		else
		{
			UnlockDialogue.SetActive(true);
		}
	}
}
