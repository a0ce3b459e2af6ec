// Stand-in for AdsController, the front of the ad service: no ad is fetched or shown, it only says one was asked for.
using UnityEngine;

public class AdsController : MonoBehaviour {
    public void ShowInterstitialAd() {
        Debug.Log("Ad: interstitial ad shown (stand-in, no ad service)");
    }
}
