// Stand-in for the Google Mobile Ads plugin, not its code: the ad service is not rebuilt. A
// requested ad loads at once as a blank ad and raises its loaded event; showing and hiding print
// what is shown and where. Only the members that src/ calls or names are here.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class AdSize
	{
		public int width, height;
		public AdSize(int width, int height) { this.width = width; this.height = height; }
	}

	public class BannerView
	{
		AdSize size;
		AdPosition position;
		public event EventHandler<EventArgs> OnAdLoaded;

		public BannerView(string adUnitId, AdSize size, AdPosition position) { this.size = size; this.position = position; }
		public void LoadAd(AdRequest request) => OnAdLoaded?.Invoke(this, EventArgs.Empty);
		public void Show() => Console.WriteLine("Ad: blank " + size.width + "x" + size.height + " banner shown at " + position);
		public void Hide() => Console.WriteLine("Ad: banner hidden");
	}

	public class InterstitialAd
	{
		public event EventHandler<EventArgs> OnAdLoaded;

		public InterstitialAd(string adUnitId) { }
		public void LoadAd(AdRequest request) => OnAdLoaded?.Invoke(this, EventArgs.Empty);
		public void Show() => Console.WriteLine("Ad: blank interstitial shown full screen");
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class CustomNativeEventArgs : EventArgs { }
}
