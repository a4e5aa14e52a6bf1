// Plain stand-in for the Chartboost SDK: the events HintDlg1Controller subscribes to, and an interstitial request that is only logged.
using System;
using UnityEngine;

// CBClickError (and the SDK's other enums) are in src/ChartboostSDK/CBConstants.cs, namespace ChartboostSDK.
namespace ChartboostSDK {
	/// <summary>No ad is ever shown, so none of these events is raised.</summary>
	public static class Chartboost {
		public static event Action<bool> didInitialize;
		public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial;
		public static event Action<CBLocation> didDismissInterstitial;
		public static event Action<CBLocation> didCloseInterstitial;
		public static event Func<CBLocation, bool> shouldDisplayInterstitial;
		public static event Action<CBLocation> didDisplayInterstitial;
		public static event Action<CBLocation, CBClickError> didFailToRecordClick;

		public static void showInterstitial(CBLocation location) {
			Debug.Log("Chartboost: interstitial requested at " + location);
		}
	}

	public sealed class CBLocation {
		public static readonly CBLocation Default = new CBLocation("Default");

		readonly string name;

		CBLocation(string name) {
			this.name = name;
		}

		public override string ToString() {
			return name;
		}
	}

	public enum CBImpressionError {
		Internal,
		InternetUnavailable,
		NetworkFailure,
		NoAdFound
	}
}
