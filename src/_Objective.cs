/*
 * Shows a mission objective as typed-out text, then loads the level scene picked by the saved
 * "level" value. Start reads that value, shows the interstitial ad loaded in Awake, and starts
 * waitForNext, which appends one character every 0.13 s with a click sound. SkipClick sets the
 * shared skip flag, which ends the typing loop at its next check, and puts the full text in place
 * at once. Either way, one second after typing ends the Loading object appears and the scene
 * loads.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class _Objective : MonoBehaviour {

	public Text TutorialText;
	public GameObject skipButton,Loading;
	private bool skip;
	public AudioSource source;
	public AudioClip letter;
	private int level;
	string typedLetter=string.Empty;
	string ObjectiveText1="You have to kill all the enemies shown on map.You can kill by both modes Robot or by switching to car.";
	string ObjectiveText2="你必须杀死所有的地图上显示的敌人。你可以杀死两种模式机器人或通过切换到汽车。";
	void Awake()
	{
		// Loading in Awake puts the load request ahead of the showAd call in Start.
		MoPubAds.loadAd (MoPubAds._interstitialOnSelectionId);
	}
	// Use this for initialization
	void Start () {
		level = PlayerPrefs.GetInt ("level");
		skip = false;
		MoPubAds.showAd (MoPubAds._interstitialOnSelectionId);
		StartCoroutine (waitForNext ());



	}
	
	// Update is called once per frame
	void Update () {
	
	}
	IEnumerator waitForNext()
	{
		// Only a saved value of 1 picks ObjectiveText1; any other value, including the default 0,
		// picks ObjectiveText2.
		if (PlayerPrefs.GetInt ("language") == 1) {
			int length=ObjectiveText1.Length;
			for(int x=0;x<length;x++)
			{
				// Checked before each append, so after SkipClick no further letter is added on top
				// of the full text.
				if(skip)
					break;
				
				typedLetter=string.Empty+ObjectiveText1[x];
				source.PlayOneShot (letter );
				TutorialText.text+=typedLetter;
				// Typing time grows with length: 100 characters take about 13 seconds.
				yield return new WaitForSeconds(0.13f);


			}
		} else {
			int length=ObjectiveText2.Length;
			for(int x=0;x<length;x++)
			{
				if(skip)
					break;
				
				typedLetter=string.Empty+ObjectiveText2[x];
				source.PlayOneShot (letter );
				TutorialText.text+=typedLetter;
				yield return new WaitForSeconds(0.13f);
				
				
			}
			
		}
		yield return new WaitForSeconds (1.0f);
		Loading.SetActive(true);
		// Saved level N from 0 to 9 loads scene "level" plus N+1, so 0 loads "level1"; any other
		// value loads nothing and leaves Loading shown.
		if(level == 0 ){ Application.LoadLevel ("level1");
		}
		else if (level == 1 ){ Application.LoadLevel ("level2");
		}
		else if (level == 2 ){ Application.LoadLevel ("level3");
		}
		else if (level == 3 ){ Application.LoadLevel ("level4");
		}
		else if (level == 4 ){ Application.LoadLevel ("level5");
		}
		else if (level == 5 ){ Application.LoadLevel ("level6");
		}
		else if (level == 6 ){ Application.LoadLevel ("level7");
		}
		else if (level == 7 ){ Application.LoadLevel ("level8");
		}
		else if (level == 8 ){ Application.LoadLevel ("level9");
		}
		else if (level == 9 ){ Application.LoadLevel ("level10");
		}
	}
	public void SkipClick()
	{
			TutorialText.text=string.Empty;
		skipButton.SetActive (false);
			skip=true;

			if (PlayerPrefs.GetInt ("language") == 1) {
				TutorialText.text = ObjectiveText1;
			}
			else
			{
				TutorialText.text = ObjectiveText2;
			}
	}
}
