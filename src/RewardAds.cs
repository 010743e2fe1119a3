/*
 * Keeps one rewarded-video helper alive across scenes on the Unity Ads service. It initializes the
 * service on Start and, when asked, plays the rewarded placement and reports the outcome to
 * Common.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class RewardAds : MonoBehaviour
{
    private bool testMode = false;
    private string rewardGameId;

    public static RewardAds instance;

    private string androidRewardGameId = "YOUR_UNITY_ADS_GAME_ID";
    private string iOSRewardGameId = string.Empty;

    private void Awake()
    {
        // The first instance survives scene loads, and later copies from reloaded scenes are
        // destroyed.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
    }

    void Start()
    {
        // The Android ID is used on every platform.
        rewardGameId = androidRewardGameId;
        InitUnityRewardAds();
    }

    private void InitUnityRewardAds()
    {
        // The checks run in order and each failing one only logs, so an empty ID, an unsupported
        // platform or an already initialized service is left as is.
        if (string.IsNullOrEmpty(rewardGameId))
        {
            Debug.LogError("Failed to initialize Unity Reward Ads. Game ID is null or empty.");
        }
        else if (!Advertisement.isSupported)
        {
            Debug.LogWarning("Unable to initialize Unity Reward Ads. Platform not supported.");
        }
        else if (Advertisement.isInitialized)
        {
            Debug.Log("Unity Reward Ads is already initialized.");
        }
        else
        {
            Debug.Log(string.Format("Initialize Unity Reward Ads using Game ID {0} with Test Mode {1}.", rewardGameId, (testMode ? "enabled" : "disabled")));
            Advertisement.Initialize(rewardGameId, testMode);
        }
    }

    /// <summary>
    /// If the placement is not ready, nothing is shown and no callback runs, so Common gets neither
    /// a reward nor a failure.
    /// </summary>
    public void CallRewarded()
    {
        string myPlacementId = "rewardedVideo";
        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;

        if (Advertisement.IsReady(myPlacementId))
        {
            Advertisement.Show(myPlacementId, options);
        }
        else
        {
            Debug.Log("Unity Ads not ready !");
        }
    }

    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            // Only a finished video rewards; a skipped or failed one goes to Common.RewardFail.
            case ShowResult.Finished:
                Debug.Log("Video completed. User rewarded.");
                Common.RewardSuccess();
                break;
            case ShowResult.Skipped:
                Debug.LogWarning("Video was skipped.");
                Common.RewardFail();
                break;
            case ShowResult.Failed:
                Debug.LogError("Video failed to show.");
                Common.RewardFail();
                break;
        }
    }

}
