// Stand-in for the ConsoliAds ad service: an interstitial prints a line instead of showing.
using UnityEngine;

public class ConsoliAds
{
    public static readonly ConsoliAds Instance = new ConsoliAds();

    public void ShowInterstitial(int sceneIndex) { Debug.Log("ad interstitial " + sceneIndex); }
}
