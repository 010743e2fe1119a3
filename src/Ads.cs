/*
 * Keeps one Ads object alive across scene loads and wraps two ad services: AdMob interstitials and
 * the Unity Ads default placement. Start chooses the Android ids. RequestInterstitial must run
 * before ShowInterstitial.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class Ads : MonoBehaviour {
	private bool testMode;
	private string gameId;
	private string admobAdsId;
	private InterstitialAd interstitial;
	public static Ads instance;

	private string androidGameId = "YOUR_ANDROID_UNITY_GAME_ID";
	private string iosGameId = "YOUR_IOS_UNITY_GAME_ID";

	private string androidAdmobId = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";
	private string iosAdmobId = string.Empty;

	/// <summary>
	/// Keeps the first instance across scenes. A copy in a newly loaded scene destroys its own game
	/// object, so Ads.instance stays the original.
	/// </summary>
	void Awake() {
		if (instance == null) {
			instance = this;
			DontDestroyOnLoad (gameObject);
		} else if (instance != this) {
			Destroy (gameObject);
		}
	}

	// Use this for initialization
	void Start() {
		// Start runs after Awake, so both ids are null until then. An earlier InitUnityAds call
		// would log an error and return.
		gameId = androidGameId;
		admobAdsId = androidAdmobId;
	}

	/// <summary>
	/// Checks run in order: missing id, unsupported platform, already initialized. Each logs and
	/// returns without initializing.
	/// </summary>
	void InitUnityAds () {
		if (string.IsNullOrEmpty (gameId)) {
			Debug.LogError ("Failed to initialize Unity Ads. Game ID is null or empty.");
			return;
		}
		if (!Advertisement.isSupported) {
			Debug.LogWarning ("Unable to initialize Unity Ads. Platform not supported.");
			return;
		}
		if (Advertisement.isInitialized) {
			Debug.Log ("Unity Ads is already initialized.");
			return;
		}

		Debug.Log (string.Format ("Initialize Unity Ads using Game ID {0} with Test Mode {1}.", gameId, testMode ? "enabled" : "disabled"));
		Advertisement.Initialize (gameId, testMode);
	}

	/**
	 * Admob Interstitial Ad
	 */
	public void RequestInterstitial() {
		// Each call builds a new ad object, destroying any earlier one whether or not it was shown.
		if (interstitial != null) {
			interstitial.Destroy ();
		}
		this.interstitial = new InterstitialAd (admobAdsId);
		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);
	}

	public void ShowInterstitial() {
		// Throws if RequestInterstitial has not run first, because interstitial is still null.
		if (interstitial.IsLoaded ()) {
			interstitial.Show ();
		}
	}

	/* Unity Ads*/
	
	public void ShowUnityAds() {
		// If nothing is ready, this call only starts initialization and shows nothing. A later
		// call shows once the placement is ready.
		if (!Advertisement.IsReady ()) {
			Debug.Log ("Ads not ready for default placement");
			this.InitUnityAds ();
			return;
		}

		Advertisement.Show ();
	}
}
