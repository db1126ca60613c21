/*
 * Controls one level. Start resets the shared health, time, score and kill count. Update counts
 * the 300 s clock down, fails the level when health or time runs out, and completes it when
 * enemeyCount reaches the target for the saved "level". Both outcomes stop the music, play a clip,
 * show an interstitial, freeze time with timeScale 0 and show their own panel. Completion also
 * banks the score into saved cash and raises "lastunlock". The failed and complete flags let each
 * outcome fire only once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class _GameManager : MonoBehaviour {
	public GameObject pause;
	public GameObject LevelComplete;
	public GameObject LevelFailed;
	private bool failed;
	private bool complete;
	public AudioSource source;
	public AudioClip levelfailed;
	public AudioClip levelComplete;
	public AudioClip GP;


	/// <summary>
	/// Starts the gameplay music and preloads the two interstitials that OnPause, Complete and
	/// Failed show later.
	/// </summary>
	void Awake()
	{
		source.clip = GP;
		source.Play ();
		MoPubAds.hideBanner ();
		MoPubAds.loadAd (MoPubAds._interstitialOnGpEndId);
		MoPubAds.loadAd (MoPubAds._interstitialOnPause);
	}
	void Start () {
		Time.timeScale = 1.0f;
		failed = false;
		complete = false;
		// Each level starts at full health with 300 s, no score and no kills.
		_GameConstants.health = 1;
		_GameConstants.time = 300;
		_GameConstants.score = 0;
		_GameConstants.enemeyCount = 0;
	}
	
	// Update is called once per frame
	void Update () {
		// While timeScale is 0 (paused or ended), deltaTime is 0, so the clock stands still.
		_GameConstants.time -= Time.deltaTime;
		if (_GameConstants.health <= 0||_GameConstants.time<=0) {
						// Time is pinned to 0 so it cannot run further below zero after the level
						// ends.
						if (!failed) {
								_GameConstants.time = 0;
								Failed (); 
								failed = true;
								_GameConstants.anim.Play ("dead");
						}
				}
		// Kill targets by level: 0→2, 1→3, 2→4, 3→5, 4→4, 5→6, 6→7, 7→8, 8→8, 9→10. Any other
		// level value never completes.
		if (PlayerPrefs.GetInt ("level") == 0) {
			if (_GameConstants.enemeyCount >= 2 && !complete) {
				Complete ();
				complete = true ;
			}
		} else if (PlayerPrefs.GetInt ("level") == 1) {
			if (_GameConstants.enemeyCount >= 3 && !complete) {
				Complete ();
				complete = true ;
			}
		} else if (PlayerPrefs.GetInt ("level") == 2) {
			if (_GameConstants.enemeyCount >= 4 && !complete) {
				Complete ();
				complete = true ;
			}
		} else if (PlayerPrefs.GetInt ("level") == 3) {
			if (_GameConstants.enemeyCount >= 5 && !complete) {
				Complete ();
				complete = true ;
			}
		} else if (PlayerPrefs.GetInt ("level") == 4) {
			if (_GameConstants.enemeyCount >= 4 && !complete) {
				Complete ();
				complete = true ;
			}
		} else if (PlayerPrefs.GetInt ("level") == 5) {
			if (_GameConstants.enemeyCount >= 6 && !complete) {
				Complete ();
				complete = true ;
			}
		} else if (PlayerPrefs.GetInt ("level") == 6) {
			if (_GameConstants.enemeyCount >= 7 && !complete) {
				Complete ();
				complete = true ;
			}
		} else if (PlayerPrefs.GetInt ("level") == 7) {
			if (_GameConstants.enemeyCount >= 8 && !complete) {
				Complete ();
				complete = true ;
			}
		} else if (PlayerPrefs.GetInt ("level") == 8) {
			if (_GameConstants.enemeyCount >= 8 && !complete) {
				Complete ();
				complete = true ;
			}
		} else if (PlayerPrefs.GetInt ("level") == 9) {
			if (_GameConstants.enemeyCount >= 10 && !complete) {
				Complete ();
				complete = true ;
			}
		}
	}

	/// <summary>
	/// Update keeps running while paused, but with timeScale 0 nothing that is timed moves forward.
	/// </summary>
	public void OnPause()
	{
		MoPubAds.showAd(MoPubAds._interstitialOnPause);
		pause.SetActive (true);
		LevelFailed.SetActive (false);
		LevelComplete.SetActive (false);
			Time.timeScale = 0;
	}

	public void OnResume()
	{
		Time.timeScale = 1.0f;
		pause.SetActive (false);
		LevelFailed.SetActive (false);
		LevelComplete.SetActive (false);
	}
	void Complete()
	{
		source.Stop ();
		source.PlayOneShot (levelComplete);
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		Time.timeScale = 0;
		LevelComplete.SetActive (true);
		LevelFailed.SetActive (false);
		pause.SetActive (false);
		// Score, 500 for each enemy killed in _MoveToPlayer, becomes cash and is saved to
		// Totalcash.
		_GameConstants.cash += _GameConstants.score;
		PlayerPrefs.SetInt (_GameConstants.Totalcash, _GameConstants.cash);

		// lastunlock only ever rises, to level + 2. For example, finishing level 3 with lastunlock
		// 4 sets it to 5, which opens level index 4 in _LevelSelection. Replaying an older level
		// changes nothing, and level 9 has no branch.
		if(PlayerPrefs.GetInt("lastunlock") < PlayerPrefs.GetInt("level") + 2)
		 {
								if (PlayerPrefs.GetInt ("level") == 0) {;
					PlayerPrefs.SetInt ("lastunlock", 2);
						} else if (PlayerPrefs.GetInt ("level") == 1) {;
					PlayerPrefs.SetInt ("lastunlock", 3);
						} else if (PlayerPrefs.GetInt ("level") == 2) {;
					PlayerPrefs.SetInt ("lastunlock", 4);
						} else if (PlayerPrefs.GetInt ("level") == 3) {
					PlayerPrefs.SetInt ("lastunlock", 5);
						} else if (PlayerPrefs.GetInt ("level") == 4) {;
					PlayerPrefs.SetInt ("lastunlock", 6);
						} else if (PlayerPrefs.GetInt ("level") == 5) {;
					PlayerPrefs.SetInt ("lastunlock", 7);
						} else if (PlayerPrefs.GetInt ("level") == 6) {;
					PlayerPrefs.SetInt ("lastunlock", 8);
						} else if (PlayerPrefs.GetInt ("level") == 7) {;
					PlayerPrefs.SetInt ("lastunlock", 9);
						} else if (PlayerPrefs.GetInt ("level") == 8) {
					PlayerPrefs.SetInt ("lastunlock", 10);
						}
				}
		}


	void Failed()
	{
		source.Stop ();
		source.PlayOneShot (levelfailed);
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		Time.timeScale = 0;
		LevelFailed.SetActive (true);
		LevelComplete.SetActive (false);
		pause.SetActive (false);
	}
	public void OnRestart()
	{
		// Reloads the current scene by its build index, which runs Start again and resets the
		// shared values.
		Application.LoadLevel (SceneManager.GetActiveScene().buildIndex);
	}
	public void OnMainMenu()
	{
		Application.LoadLevel ("CharacterSelection");
	}
	public void OnNext()
	{
		Application.LoadLevel ("LevelSelection");
	}
}
