// Stand-in for the AlleVik Google Universal Analytics plug-in: it sends nothing; it prints the screens and keeps and prints the events.
using System.Collections.Generic;
using UnityEngine;

public static class Analytics
{
	public static AlleVik.GoogleUniversalAnalytics gua = new AlleVik.GoogleUniversalAnalytics();

	public static void changeScreen(string screenName)
	{
		Debug.Log("Analytics: screen " + screenName);
	}

	// forgets the events sent
	public static void Reset()
	{
		gua.Events.Clear();
	}
}

namespace AlleVik
{
	public class GoogleUniversalAnalytics
	{
		public class EventHit
		{
			public string Category;
			public string Action;
			public string Label;
			public int Value;
		}

		public List<EventHit> Events = new List<EventHit>();

		public void sendEventHit(string category, string action, string label, int value)
		{
			EventHit hit = new EventHit();
			hit.Category = category;
			hit.Action = action;
			hit.Label = label;
			hit.Value = value;
			Events.Add(hit);
			Debug.Log("Analytics: event " + category + " / " + action + " / " + label + " / " + value);
		}
	}
}
