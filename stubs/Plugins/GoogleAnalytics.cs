// Stand-in for the Google Analytics plug-in: logs screens and events; sends nothing.
using UnityEngine;

public class GoogleAnalytics
{
	private static GoogleAnalytics instance;

	public static GoogleAnalytics Instance
	{
		get
		{
			if (instance == null)
				instance = new GoogleAnalytics();
			return instance;
		}
	}

	public void LogScreen(string title)
	{
		Record("Screen: " + title);
	}

	public void LogEvent(string category, string action, string label, long value)
	{
		Record("Event: " + category + " / " + action + " / " + label + " / " + value);
	}

	private static void Record(string entry)
	{
		Debug.Log("GoogleAnalytics: " + entry);
	}
}
