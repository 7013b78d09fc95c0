// Stand-in of the ads service that the game calls (banner and interstitial ad sets). No ad network
// is reached: each call logs what it would show. datePassed stays false unless a test sets it.
using UnityEngine;

public enum AdSets { AdSet1, AdSet2, AdSet3 }

public class AdsManager
{
	public static AdsManager instance = new AdsManager();
	public static bool datePassed;
	public bool bannerShown { get; private set; }

	public void ShowBanner() { if (!bannerShown) Debug.Log("Ads: banner shown"); bannerShown = true; }
	public void HideBanner() { if (bannerShown) Debug.Log("Ads: banner hidden"); bannerShown = false; }
	public void ShowAd(AdSets set) => Debug.Log("Ads: interstitial " + set);
}
