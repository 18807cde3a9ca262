// Stands in for RGPlugins' RGAdSupportManager: interstitial and rewarded video ads, none available here.
using System;
using RGPlugins.AdMediation;

public static class RGAdSupportManager
{
	/// Test-only: true makes a rewarded video available and watched to the end. False by default:
	/// there is no ad network here.
	public static bool VideoAvailableForTest { get; set; }

	public static bool IsInterstitialAvailable(string placement)
	{
		return false;
	}

	/// No interstitial can be shown, so the request fails.
	public static void ShowInterstitialAd(string placement, Action<AdRequestInfo> callback = null)
	{
		if (callback != null)
			callback(new AdRequestInfo(false, false));
	}

	public static bool IsVideoAvailable(string placement)
	{
		return VideoAvailableForTest;
	}

	/// Answers at once: a failed request without reward, unless a test made the video available,
	/// in which case it was watched and the reward is to be released.
	public static void ShowVideoRewardAd(string placement, Action<AdRequestInfo> callback)
	{
		bool watched = VideoAvailableForTest;
		if (callback != null)
			callback(new AdRequestInfo(watched, watched));
	}
}
