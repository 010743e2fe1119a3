/*
 * Static helpers for stored integers, the store link, sounds, returning to StartScene, and
 * forwarding ad and reward calls. Each forwarding call needs its target singleton to exist
 * already.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Common : MonoBehaviour {
	/// <summary>
	/// Highest level number; level progress is stored under CURR_LEVEL.
	/// </summary>
	public static int MAX_LEVEL = 302;
	public static string CURR_LEVEL = "CURR_LEVEL";
	public static string CURR_HINTS = "CURR_HINTS";
	public static string GAME_BEGAN = "GAME_BEGAN";

	public static string androidUrl = "https://play.google.com/store/apps/details?id=com.example.wordgame";

	/// <summary>
	/// Returns 0 when the key is absent, so a fresh install reads 0 for CURR_LEVEL and CURR_HINTS.
	/// </summary>
	public static int GetIntVal(string keyStr) {
		int val = 0;
		if (PlayerPrefs.HasKey (keyStr)) {
			val = PlayerPrefs.GetInt (keyStr);
		}
		return val;
	}

	public static void SetIntVal(string keyStr, int val) {
		// Save writes the value at once, so it persists even if the app stops before a normal
		// quit.
		PlayerPrefs.SetInt (keyStr, val);
		PlayerPrefs.Save ();
	}

	public static void Rate() {
		Application.OpenURL (androidUrl);
	}

	public static void ClickSound() {
		AudioPlay.instance.PlayClick ();
	}

	public static void TouchSound() {
		AudioPlay.instance.PlayTouch ();
	}

	public static void Home() {
		SceneManager.LoadScene ("StartScene");
	}

	public static void PlayReward() {
		RewardAds.instance.CallRewarded ();
	}

	public static void RewardSuccess() {
		// Each successful reward passes a fixed amount of 5.
		GameController.Inst.RewardSuccess (5);
	}

	/// <summary>
	/// A failed reward has no effect.
	/// </summary>
	public static void RewardFail() {
	}

	public static void CreateAds() {
		Ads.instance.RequestInterstitial ();
	}

	public static void ShowAds() {
		Ads.instance.ShowInterstitial ();
	}
}
