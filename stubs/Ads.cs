// Stand-ins for the ad services (Unity Ads, Vungle, AdColony), not the services themselves: only the
// members that FreebiesScript calls. Unity Ads is ready once initialised while the device is online,
// and a shown ad plays to its end. Vungle and AdColony have no ad unless a test's own call makes one
// available.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		static bool initialized;

		public static bool isShowing { get { return false; } }

		public static void Initialize (string appId, bool testMode)
		{
			initialized = true;
		}

		public static bool isReady (string zoneId = null)
		{
			return initialized && Application.internetReachability != NetworkReachability.NotReachable;
		}

		public static void Show (string zoneId, ShowOptions options)
		{
			options?.resultCallback?.Invoke (ShowResult.Finished);
		}
	}
}

public static class Vungle
{
	public static bool adAvailable;

	public static event Action onAdStartedEvent;
	public static event Action onAdEndedEvent;
	public static event Action<double, double> onAdViewedEvent;
	public static event Action onCachedAdAvailableEvent;

	public static void init (string androidAppId, string iosAppId)
	{
	}

	public static bool isAdvertAvailable ()
	{
		return adAvailable;
	}

	public static void playAd (bool incentivized, string user)
	{
		adAvailable = false;
		onAdStartedEvent?.Invoke ();
		onAdViewedEvent?.Invoke (15, 15);
		onAdEndedEvent?.Invoke ();
	}
}

public static class AdColony
{
	public static bool videoAvailable;

	public static Action<bool, string> OnAdAvailabilityChange;
	public static Action<bool, string, int> OnV4VCResult;

	public static void Configure (string appVersion, string appId, string[] zoneIds)
	{
	}

	public static bool IsVideoAvailable (string zoneId)
	{
		return videoAvailable;
	}

	public static void ShowV4VC (bool popup, string zoneId)
	{
		videoAvailable = false;
		OnV4VCResult?.Invoke (true, zoneId, 100);
	}
}
