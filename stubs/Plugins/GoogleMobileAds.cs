// Plain stand-in for the Google Mobile Ads SDK: a banner request that is only logged, and the types src's ad interfaces name.
using System;
using UnityEngine;

// AdPosition is in src/GoogleMobileAds/Api/AdPosition.cs; the client interfaces are in src/GoogleMobileAds/Common.
namespace GoogleMobileAds.Api {
	/// <summary>Shows nothing; LoadAd logs the request.</summary>
	public class BannerView {
		readonly string adUnitId;
		readonly AdSize adSize;
		readonly AdPosition position;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position) {
			this.adUnitId = adUnitId;
			this.adSize = adSize;
			this.position = position;
		}

		public void LoadAd(AdRequest request) {
			Debug.Log("AdMob: banner requested (unit " + adUnitId + ", size " + adSize + ", position " + position + ")");
		}
	}

	public class AdSize {
		public static readonly AdSize Banner = new AdSize(320, 50);

		readonly int width;
		readonly int height;

		AdSize(int width, int height) {
			this.width = width;
			this.height = height;
		}

		public override string ToString() {
			return width + "x" + height;
		}
	}

	public class AdRequest {
		AdRequest() {
		}

		public class Builder {
			public AdRequest Build() {
				return new AdRequest();
			}
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs {
	}

	public class CustomNativeEventArgs : EventArgs {
	}
}
