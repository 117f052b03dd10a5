/*
 * Stand-in for the Unity Ads and AdMob plugins (UnityEngine.Advertisements, admob): shows nothing
 * and logs what it would show. An ad is always ready and a video always plays to its end.
 */
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static void Initialize(string gameId) => Debug.Log("[ads] initialized " + gameId);
		/// <summary>
		/// Always true here, whereas Unity Ads reports ready only once an ad for the placement has
		/// loaded.
		/// </summary>
		public static bool IsReady() => true;
		public static bool IsReady(string placementId) => true;
		public static void Show() => Show(null, null);

		public static void Show(string placementId, ShowOptions options)
		{
			Debug.Log("[ads] shows video " + (placementId ?? "default"));
			// The callback runs at once with Finished, never Skipped or Failed, while Unity Ads
			// reports the result only after the video closes.
			options?.resultCallback?.Invoke(ShowResult.Finished);
		}
	}
}

namespace admob
{
	public delegate void AdmobEventHandler(string eventName, string msg);

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public static class AdPosition
	{
		public const int BOTTOM_CENTER = 5;
	}

	public static class AdmobEvent
	{
		public const string onAdClosed = "onAdClosed";
	}

	public class Admob
	{
		static Admob instance;
		bool interstitialLoaded;
		public event AdmobEventHandler bannerEventHandler;
		public event AdmobEventHandler interstitialEventHandler;

		public static Admob Instance() => instance ??= new Admob();

		public void initAdmob(string bannerId, string interstitialId) => UnityEngine.Debug.Log("[admob] initialized " + bannerId + " " + interstitialId);

		public void showBannerRelative(AdSize size, int position, int marginY, string instanceName)
		{
			UnityEngine.Debug.Log("[admob] shows banner " + instanceName);
			bannerEventHandler?.Invoke("onAdLoaded", instanceName);
		}

		public void removeBanner(string instanceName) => UnityEngine.Debug.Log("[admob] removes banner " + instanceName);

		public void loadInterstitial() => interstitialLoaded = true;
		public bool isInterstitialReady() => interstitialLoaded;

		public void showInterstitial()
		{
			UnityEngine.Debug.Log("[admob] shows interstitial");
			interstitialLoaded = false;
			interstitialEventHandler?.Invoke(AdmobEvent.onAdClosed, "");
		}
	}
}
