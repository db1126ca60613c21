// Stand-in for the MoPub ad service (not its code): no ads are shown; each call only logs.
using UnityEngine;

public enum MoPubAdPosition { TopLeft }

public static class MoPubAds {
	public const string _bannerAdUnitId = "banner";
	public const string _interstitialOnStartId = "interstitial-start";
	public const string _interstitialOnExit = "interstitial-exit";
	public const string _interstitialOnSelectionId = "interstitial-selection";
	public const string _interstitialOnPause = "interstitial-pause";
	public const string _interstitialOnGpEndId = "interstitial-gameplay-end";

	public static void initBanner (string adUnitId, MoPubAdPosition position) {
		Debug.Log ("ad: banner " + adUnitId + " at " + position);
	}

	public static void showBanner () {
		Debug.Log ("ad: show banner");
	}

	public static void hideBanner () {
		Debug.Log ("ad: hide banner");
	}

	public static void loadAd (string adUnitId) {
		Debug.Log ("ad: load " + adUnitId);
	}

	public static void showAd (string adUnitId) {
		Debug.Log ("ad: show " + adUnitId);
	}
}
