// Stand-in for the mobile ads service (GoogleMobileAds.Api), not the service: no network and no
// ads; a banner only prints that it was requested and shown, with its unit id and position.
using System;

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Bottom }

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize { name = "320x50" };
		string name;
		public override string ToString() { return name; }
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class BannerView
	{
		readonly string adUnitId;
		readonly AdSize adSize;
		readonly AdPosition position;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
			this.adSize = adSize;
			this.position = position;
		}

		public void LoadAd(AdRequest request) { Console.WriteLine("Ad: " + adSize + " banner " + adUnitId + " requested"); }
		public void Show() { Console.WriteLine("Ad: banner " + adUnitId + " shown at " + position); }
	}
}
