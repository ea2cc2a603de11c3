// Stand-in for Unity Ads (an ad service, not rebuilt): it shows no ad and prints what was asked.
using System;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool initialized;
		public static bool isSupported { get { return true; } }

		public static void Initialize(string gameId, bool testMode)
		{
			initialized = true;
			Console.WriteLine("Unity Ads: Initialize " + gameId + (testMode ? " (test mode)" : ""));
		}

		public static bool IsReady() { return initialized; }
		public static void Show() { Console.WriteLine("Unity Ads: Show"); }
	}
}
