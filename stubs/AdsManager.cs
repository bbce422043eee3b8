// Stand-in for the ad service: no ads are shown; each call logs which ad was asked for.
using UnityEngine;

namespace AppAdvisory.Ads
{
	// One shared instance, made on first use.
	public class Singleton<T> where T : new()
	{
		public static readonly T instance = new T();
	}

	public class AdsManager
	{
		public void ShowBanner()
		{
			Debug.Log("Ad: banner");
		}

		public void ShowVideoAds()
		{
			Debug.Log("Ad: video");
		}

		public void ShowInterstitial()
		{
			Debug.Log("Ad: interstitial");
		}
	}
}
