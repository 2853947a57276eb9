using UnityEngine;
using AudienceNetwork;

/// <summary>
/// Audience Network interstitials, the fallback when no Unity Ads ad is ready.
/// </summary>
public class AdsCalling : MonoBehaviour
{
    public string interstitialPlacementId = "YOUR_PLACEMENT_ID";
    private InterstitialAd interstitialAd;

    void Start()
    {
        LoadInterstitial();
    }

    void LoadInterstitial()
    {
        interstitialAd = new InterstitialAd(interstitialPlacementId);
        interstitialAd.LoadAd();
    }

    /// <summary>
    /// Shows the loaded ad, if any, and loads the next.
    /// </summary>
    public void ShowInterstialAd()
    {
        if (interstitialAd != null && interstitialAd.IsValid())
        {
            interstitialAd.Show();
        }
        LoadInterstitial();
    }
}
