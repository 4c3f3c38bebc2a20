// Stand-ins for the four ad networks (AdMob, Heyzap, StartApp, Unity Ads): no ad network here. Each
// keeps what is on screen; an ad is ready once loaded, fetched or initialised, and used up when shown.
using System.Collections.Generic;

namespace admob
{
	public enum AdSize { Banner, IABBanner, MediumRectangle }

	public enum AdPosition { TOP_CENTER, TOP_RIGHT, BOTTOM_RIGHT }

	public class Admob
	{
		internal static Admob instance;
		public readonly HashSet<string> banners = new HashSet<string>();
		public int interstitialsShown;
		bool interstitialReady;

		public static Admob Instance() { return instance ??= new Admob(); }

		public void initAdmob(string bannerID, string interstitialID) { }
		public void loadInterstitial() { interstitialReady = true; }
		public bool isInterstitialReady() { return interstitialReady; }

		public void showInterstitial()
		{
			if (interstitialReady) interstitialsShown++;
			interstitialReady = false;
		}

		public void showBannerRelative(AdSize size, AdPosition position, int marginY, string instanceName) { banners.Add(instanceName); }
		public void removeBanner(string instanceName) { banners.Remove(instanceName); }
		// No native banner is ever shown, so there is none to remove.
		public void removeNativeBanner(string instanceName) { }
	}
}

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;

		public static void Start(string publisherID, int options) { }
	}

	public static class HZInterstitialAd
	{
		internal static bool available;
		public static int shown;

		public static void Fetch() { available = true; }
		public static bool IsAvailable() { return available; }

		public static void Show()
		{
			if (available) shown++;
			available = false;
		}
	}
}

namespace StartApp
{
	public static class StartAppWrapper
	{
		internal static bool loaded;
		public static bool splashShown;
		public static int adsShown;

		public static void init() { }
		public static void loadAd() { loaded = true; }
		public static void showSplash() { splashShown = true; }

		public static void showAd()
		{
			if (loaded) adsShown++;
			loaded = false;
		}
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		internal static bool ready;
		public static int shown;

		public static void Initialize(string gameId) { ready = true; }
		public static bool IsReady() { return ready; }

		public static void Show()
		{
			if (ready) shown++;
			ready = false;
		}
	}
}
