/*
 * Initializes Unity Ads when the scene starts.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsExample : MonoBehaviour {
    [SerializeField]
    bool testMode = false;
    [SerializeField]
    string androidGameId = "YOUR_ANDROID_GAME_ID";
    [SerializeField]
    string iosGameId = "YOUR_IOS_GAME_ID";

    /// <summary>
    /// Initializes UnityAds
    /// </summary>
    void Start() {
        string gameId = null;
        // gameId comes from androidGameId on every platform.
        gameId = androidGameId;

        // Initialization runs only if the platform supports ads and they are not already
        // initialized.
        if (Advertisement.isSupported && !Advertisement.isInitialized) {
            Advertisement.Initialize(gameId, testMode);
        }
    }
}
