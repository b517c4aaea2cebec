// Stand-in for the ConsoliAds ad and analytics service: no network; each call writes a log line.
using UnityEngine;

public class ConsoliAds
{
	public static ConsoliAds Instance { get; } = new ConsoliAds();
	/// <summary>The rate page that RateUsURL hands out.</summary>
	public string rateUsURL = "market://details";

	public void HideBanner() => Debug.Log("ConsoliAds.HideBanner");
	public void LogScreen(string screen) => Debug.Log("ConsoliAds.LogScreen " + screen);
	public string RateUsURL() => rateUsURL;
}

public static class ConsoliGSSUtills
{
	public static void showAd(int sceneIndex) => Debug.Log("ConsoliGSSUtills.showAd " + sceneIndex);
}
