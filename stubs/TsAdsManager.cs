// Stand-in for the ads and store-rating service: it shows no ad and opens no store, and only says
// in one line what a real service would have done.
using UnityEngine;

public static class TsAdsManager
{
	public static void ShowUnityAd() { Debug.Log("ads stand-in: a video ad would be shown here"); }
	public static void ShowChartboost() { Debug.Log("ads stand-in: an interstitial ad would be shown here"); }
	public static void RateUs() { Debug.Log("ads stand-in: the store's rating page would open here"); }
}
