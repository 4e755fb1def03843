// Stand-in for the AdBuddiz and AdMob ad plugins: no ad network is reached and no ad is shown.
using UnityEngine;

public static class AdBuddizBinding {
	public static void SetAndroidPublisherKey(string key) {}
	public static void CacheAds() { Debug.Log("AdBuddiz: ads cached (stand-in, nothing fetched)"); }
}

namespace GoogleMobileAds.Api {

	public class AdSize {
		public static readonly AdSize Banner = new AdSize();
	}

	public class AdRequest {
		public class Builder {
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class BannerView {
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) {}
		public void LoadAd(AdRequest request) {}
	}
}
