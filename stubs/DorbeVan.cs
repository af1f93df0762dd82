// Stand-in for the ad SDK that MM_Handler calls (see README): it shows no ad; each call logs one line naming the ad.
using UnityEngine;

public static class DorbeVan
{
	public enum TeldetixAdPostion
	{
		BannerTop
	}

	public static void ShowAddBanner (TeldetixAdPostion position)
	{
		Debug.Log ("Ad: banner at " + position);
	}

	public static void ShowInterstitial ()
	{
		Debug.Log ("Ad: interstitial");
	}

	public static void ShowUnityAd ()
	{
		Debug.Log ("Ad: video ad");
	}
}
