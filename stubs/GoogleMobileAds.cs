// Stand-in for the mobile ads plug-in: the banner only keeps whether it was loaded and whether it is hidden; no ad network.
namespace GoogleMobileAds.Api
{
	public enum AdSize
	{
		Banner
	}

	public class AdRequest
	{
		public class Builder
		{
			/// <summary>Test devices get test ads; there are no ads here.</summary>
			public Builder AddTestDevice(string deviceId) => this;

			/// <summary>The request.</summary>
			public AdRequest Build() => new AdRequest();
		}
	}

	public class BannerView
	{
		public bool loaded, hidden;

		public BannerView(string adUnitId, AdSize size, int x, int y)
		{
		}

		/// <summary>Marks the banner loaded.</summary>
		public void LoadAd(AdRequest request) => loaded = true;

		/// <summary>Marks the banner hidden.</summary>
		public void Hide() => hidden = true;
	}
}
