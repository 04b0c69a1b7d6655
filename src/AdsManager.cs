/*
 * Singleton that starts the Appodeal ad SDK with the serialized app key, asking for interstitial
 * and non-skippable video ads. It shows either kind on request, and does nothing when no ad of
 * that type is loaded.
 */
using UnityEngine;


public class AdsManager : MonoBehaviour
{
    public static AdsManager Instance;

    [SerializeField]
    private string appKey;

    /// <summary>
    /// The first instance becomes Instance and is kept across scene loads. Any later copy destroys
    /// its own game object, so callers should reach ads only through Instance.
    /// </summary>
    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
    }

    private void Start()
    {
        AppodealAds.Unity.Api.Appodeal.initialize(
            appKey,
            AppodealAds.Unity.Api.Appodeal.INTERSTITIAL | 
            AppodealAds.Unity.Api.Appodeal.NON_SKIPPABLE_VIDEO
            );
    }

    public void ShowInterstitial()
    {
        if (AppodealAds.Unity.Api.Appodeal.isLoaded(AppodealAds.Unity.Api.Appodeal.INTERSTITIAL))
        {
            AppodealAds.Unity.Api.Appodeal.show(AppodealAds.Unity.Api.Appodeal.INTERSTITIAL);
        }
    }

    public void ShowNonSkippableVideo()
    {
        if (AppodealAds.Unity.Api.Appodeal.isLoaded(AppodealAds.Unity.Api.Appodeal.NON_SKIPPABLE_VIDEO))
        {
            AppodealAds.Unity.Api.Appodeal.show(AppodealAds.Unity.Api.Appodeal.NON_SKIPPABLE_VIDEO);
        }
    }
}
