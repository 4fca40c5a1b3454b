/*
 * Stands in for the Appodeal ad SDK (AppodealAds.Unity.Api.Appodeal). No ad network can be reached
 * here: cache makes an interstitial loaded at once, show reports a loaded interstitial shown to
 * the interstitial listener and clears it, permission requests answer granted (0), and settings
 * are stored with no effect. Only the members the game calls. State is static and lasts for the
 * whole run; tests clear it with Reset.
 */
using System.Collections.Generic;
using AppodealAds.Unity.Common;

namespace AppodealAds.Unity.Api
{
	public static class Appodeal
	{
		public const int INTERSTITIAL = 3;
		public const int BANNER = 4;

		public enum LogLevel { None };

		static readonly Dictionary<string, object> settings = new Dictionary<string, object>();
		static IInterstitialAdListener interstitialListener;
		static IBannerAdListener bannerListener;
		static IRewardedVideoAdListener rewardedVideoListener;
		static bool interstitialLoaded;

		static void Store(string name, object value) { settings[name] = value; }

		/// <summary>Forgets settings, listeners and the loaded interstitial; called by tests only.</summary>
		public static void Reset() { settings.Clear(); interstitialListener = null; bannerListener = null; rewardedVideoListener = null; interstitialLoaded = false; }

		public static void initialize(string appKey, int adTypes) { Store("appKey", appKey); Store("adTypes", adTypes); }
		public static void setLogLevel(LogLevel level) { Store("logLevel", level); }
		public static void setTesting(bool test) { Store("testing", test); }
		public static void disableNetwork(string network) { Store("disableNetwork " + network, true); }
		public static void disableNetwork(string network, int adTypes) { Store("disableNetwork " + network, adTypes); }
		public static void disableLocationPermissionCheck() { Store("locationPermissionCheck", false); }
		public static void disableWriteExternalStoragePermissionCheck() { Store("writeExternalStoragePermissionCheck", false); }
		public static void setTriggerOnLoadedOnPrecache(int adTypes, bool onLoadedTriggerBoth) { Store("triggerOnLoadedOnPrecache " + adTypes, onLoadedTriggerBoth); }
		public static void setSmartBanners(bool value) { Store("smartBanners", value); }
		public static void setBannerAnimation(bool value) { Store("bannerAnimation", value); }
		public static void setTabletBanners(bool value) { Store("tabletBanners", value); }
		public static void setBannerBackground(bool value) { Store("bannerBackground", value); }
		public static void setChildDirectedTreatment(bool value) { Store("childDirectedTreatment", value); }
		public static void muteVideosIfCallsMuted(bool value) { Store("muteVideosIfCallsMuted", value); }
		public static void setAutoCache(int adTypes, bool autoCache) { Store("autoCache " + adTypes, autoCache); }
		public static void setCustomRule(string name, object value) { Store("rule " + name, value); }

		public static void setInterstitialCallbacks(IInterstitialAdListener listener) { interstitialListener = listener; }
		public static void setBannerCallbacks(IBannerAdListener listener) { bannerListener = listener; }
		public static void setRewardedVideoCallbacks(IRewardedVideoAdListener listener) { rewardedVideoListener = listener; }

		/// <summary>Both permissions are granted at once (result 0).</summary>
		public static void requestAndroidMPermissions(IPermissionGrantedListener listener)
		{
			listener.writeExternalStorageResponse(0);
			listener.accessCoarseLocationResponse(0);
		}

		/// <summary>An interstitial is loaded at once (never a precache one).</summary>
		public static void cache(int adTypes)
		{
			if (adTypes != INTERSTITIAL) return;
			interstitialLoaded = true;
			if (interstitialListener != null) interstitialListener.onInterstitialLoaded(false);
		}

		public static bool isLoaded(int adTypes)
		{
			return adTypes == INTERSTITIAL && interstitialLoaded;
		}

		public static bool isPrecache(int adTypes)
		{
			return false;
		}

		/// <summary>A loaded interstitial is used up and reported shown; nothing is closed here.</summary>
		public static bool show(int adTypes)
		{
			if (!isLoaded(adTypes)) return false;
			interstitialLoaded = false;
			if (interstitialListener != null) interstitialListener.onInterstitialShown();
			return true;
		}
	}
}
