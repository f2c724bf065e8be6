// Stand-ins for the analytics and ad services: they write what they are given through Debug.Log.
// No ad is ever shown.
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{
	private static GoogleAnalytics instance;

	public static GoogleAnalytics Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType(typeof(GoogleAnalytics)) as GoogleAnalytics;
			}
			return instance;
		}
	}

	public void LogScreen(string title)
	{
		Debug.Log("GoogleAnalytics.LogScreen " + title);
	}
}

public static class UniversalAnalytics
{
	public static void LogEvent(string action, string label, int value)
	{
		Debug.Log("UniversalAnalytics.LogEvent " + action + ": " + label + " (" + value + ")");
	}
}

public enum eGameStates
{
	MAINMENU
}

public static class AdsManager
{
	public static bool shouldShowGameOver;

	public static void ShowGameStateAd(eGameStates state)
	{
		Debug.Log("AdsManager.ShowGameStateAd " + state + ": no ad is shown");
	}
}
