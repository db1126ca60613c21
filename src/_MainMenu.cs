using UnityEngine;

public class _MainMenu : MonoBehaviour {

	public GameObject Exit;//dialogue box to exit and verify
	void Awake()
	{
		Time.timeScale = 1f;
		// Banner and both interstitials are set up in Awake so Start can show them straight away.
		MoPubAds.initBanner (MoPubAds._bannerAdUnitId, MoPubAdPosition.TopLeft);
		MoPubAds.loadAd(MoPubAds._interstitialOnStartId);
		MoPubAds.loadAd(MoPubAds._interstitialOnExit);
		// Language defaults to 1, which TextChanger reads as English; 0 selects Chinese.
		if(!PlayerPrefs.HasKey("language"))
			PlayerPrefs.SetInt ("language", 1);
	}

	// Use this for initialization
	void Start () {
		MoPubAds.showBanner();
		MoPubAds.showAd(MoPubAds._interstitialOnStartId);
	}
	
	// Update is called once per frame
	void Update () {
		// Escape is the Android back button; it shows the exit ad along with the confirm dialog.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			MoPubAds.showAd(MoPubAds._interstitialOnExit);
			Exit.SetActive(true);
		}
	}
	public void ExitYes()
	{
		Application.Quit ();//function used when the verification to exit button "yes" is pressed 
	}
	public void ExitNo()
	{
		 Exit.SetActive (false);//function used when the verification to exit button "no" is pressed 
	}
	/// <summary>
	/// Takes effect live because TextChanger polls this preference every frame.
	/// </summary>
	public void OnLanguage(int i)
	{
		PlayerPrefs.SetInt ("language", i);//save the language to user preference for language change
	}
	public void OnPlay()
	{
			Application.LoadLevel ("CharacterSelection");//load character selection level
	}
	public void OnRateus()
	{
		Application.OpenURL("https://play.google.com/store/apps/dev?id=com.example.futuristic.robot.fight&hl=en");//open developer page in google play store
	}
	public void OnMore()
	{
		Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID&hl=en");//open developer page in google play store
	}
}
