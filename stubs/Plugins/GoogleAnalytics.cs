// Stand-in for the Google Analytics plug-in: records screens and events in a list and logs them; sends nothing.
using System.Collections.Generic;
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

	public static List<string> Logged = new List<string>();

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
		Logged.Add(entry);
		Debug.Log("GoogleAnalytics: " + entry);
	}
}
