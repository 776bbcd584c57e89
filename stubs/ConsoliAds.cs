// Stand-in for the ad SDK (not its code): it prints what it would send or show, and shows nothing.
using UnityEngine;

public class ConsoliAds : MonoBehaviour
{
	public static ConsoliAds Instance;
	/// <summary>The store page that the rate-us button opens, as set on the SDK's object.</summary>
	public string rateUsURL;

	void Awake()
	{
		Instance = this;
	}

	public void LogScreen(string screen)
	{
		ConsoliGSSUtills.logScreen(screen);
	}

	public string RateUsURL()
	{
		return rateUsURL;
	}
}

public static class ConsoliGSSUtills
{
	public static void logScreen(string screen)
	{
		Debug.Log("ads: log screen " + screen);
	}

	public static void hideBanner()
	{
		Debug.Log("ads: hide banner");
	}

	public static void showAd(int place)
	{
		Debug.Log("ads: interstitial at place " + place);
	}
}
