/*
 * Survives scene loads and, on request, creates a standard bottom banner and loads an ad into it.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdmobController : MonoBehaviour
{
	void Awake ()
	{
		DontDestroyOnLoad(this.gameObject);
	}

	public void RequestBanner()
	{
		string adUnitId = "YOUR_BANNER_AD_UNIT_ID";

		BannerView bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
		AdRequest _request = new AdRequest.Builder ()
			.Build ();
		bannerView.LoadAd (_request);
	}
}
