// Stand-in for the AdColony ads SDK: a plain local service, not rebuilt; a configured zone always has an ad, shown at once, and each callback is logged.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AdColonyAd
{
	public bool shown;
}

public static class AdColony
{
	public static event Action OnVideoStarted;
	public static event Action<bool> OnVideoFinished;
	public static event Action<AdColonyAd> OnVideoFinishedWithInfo;
	public static event Action<bool, string, int> OnV4VCResult;
	public static event Action<bool, string> OnAdAvailabilityChange;

	static readonly HashSet<string> zones = new HashSet<string>();

	public static void Configure(string appVersion, string appId, params string[] zoneIds)
	{
		Debug.Log("AdColony Configure " + appId + " zones " + string.Join(",", zoneIds));
		foreach (string zone in zoneIds)
		{
			zones.Add(zone);
			if (OnAdAvailabilityChange != null) OnAdAvailabilityChange(true, zone);
		}
	}

	public static bool IsVideoAvailable(string zoneId)
	{
		return zoneId != null && zones.Contains(zoneId);
	}

	public static bool IsV4VCAvailable(string zoneId)
	{
		return IsVideoAvailable(zoneId);
	}

	public static bool ShowVideoAd(string zoneId)
	{
		return Show(zoneId, false);
	}

	public static bool ShowV4VC(bool popup, string zoneId)
	{
		return Show(zoneId, true);
	}

	static bool Show(string zoneId, bool rewarded)
	{
		bool shown = IsVideoAvailable(zoneId);
		Debug.Log("AdColony " + (rewarded ? "V4VC " : "video ") + zoneId + (shown ? " shown" : " not available"));
		if (!shown) return false;
		if (OnVideoStarted != null) OnVideoStarted();
		if (OnVideoFinished != null) OnVideoFinished(true);
		if (OnVideoFinishedWithInfo != null) OnVideoFinishedWithInfo(new AdColonyAd { shown = true });
		// Success, an empty currency name and an amount of 1 are reported whatever the zone; the
		// AdColony SDK reports the zone's configured currency and amount.
		if (rewarded && OnV4VCResult != null) OnV4VCResult(true, "", 1);
		return true;
	}
}
