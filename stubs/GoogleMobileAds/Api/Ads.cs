// Stand-in for the ad SDK (GoogleMobileAds.Api), not the SDK: no network and no ads. Each call
// writes one line beginning [ads] with the unit id, position or test devices.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdRequest
	{
		private List<string> testDevices = new List<string>();

		public class Builder
		{
			private AdRequest request = new AdRequest();

			public Builder AddTestDevice(string deviceId)
			{
				request.testDevices.Add(deviceId);
				return this;
			}

			public AdRequest Build()
			{
				return request;
			}
		}

		public override string ToString()
		{
			return "test devices [" + string.Join(", ", testDevices) + "]";
		}
	}

	public class BannerView
	{
		private string adUnitId;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
			Console.WriteLine("[ads] banner " + adUnitId + " at " + position);
		}

		public void LoadAd(AdRequest request)
		{
			Console.WriteLine("[ads] banner " + adUnitId + " load, " + request);
		}

		public void Show()
		{
			Console.WriteLine("[ads] banner " + adUnitId + " show");
		}

		public void Hide()
		{
			Console.WriteLine("[ads] banner " + adUnitId + " hide");
		}

		public void Destroy()
		{
			Console.WriteLine("[ads] banner " + adUnitId + " destroy");
		}
	}

	/// <summary>
	/// Loaded once LoadAd is called; Show uses the ad up until the next LoadAd.
	/// </summary>
	public class InterstitialAd
	{
		private string adUnitId;
		private bool loaded;

		public InterstitialAd(string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			Console.WriteLine("[ads] interstitial " + adUnitId + " load, " + request);
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void Show()
		{
			loaded = false;
			Console.WriteLine("[ads] interstitial " + adUnitId + " show");
		}
	}

	public interface IInAppPurchaseResult
	{
	}
}
