// Stand-in for the AdMob plug-in's component (no ad service): it prints when the banner comes or goes and
// when an interstitial shows; an interstitial loads at once.
using System;
using UnityEngine;

public class AdMobPlugin : MonoBehaviour
{
	public enum AdSize { SMART_BANNER }

	public static event Action InterstitialLoaded;
	static bool bannerShown;
	string bannerId, interstitialId;

	public void CreateBanner(string bannerId, AdSize size, bool isTop, string interstitialId, bool isTesting)
	{
		this.bannerId = bannerId;
		this.interstitialId = interstitialId;
	}

	/// <summary>The banner's ad loads at once; it shows with ShowBanner.</summary>
	public void RequestAd() { }

	public void ShowBanner()
	{
		if (!bannerShown)
			Console.WriteLine("ad: banner " + bannerId + " shown");
		bannerShown = true;
	}

	public void HideBanner()
	{
		if (bannerShown)
			Console.WriteLine("ad: banner hidden");
		bannerShown = false;
	}

	public void RequestInterstitial() { InterstitialLoaded?.Invoke(); }

	public void ShowInterstitial() { Console.WriteLine("ad: interstitial " + interstitialId + " shows"); }
}
