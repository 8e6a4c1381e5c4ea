// Stand-in for the Chartboost ad SDK (ChartboostSDK), not the real library: the ad service can't be had
// here. An interstitial is made ready at once when it is cached, and showing one logs a line and uses
// it up; no network.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation ("Default");
		readonly string name;
		CBLocation (string name) { this.name = name; }
		public override string ToString () { return name; }
	}

	public static class Chartboost
	{
		static readonly HashSet<CBLocation> ready = new HashSet<CBLocation> ();
		public static void cacheInterstitial (CBLocation location) { ready.Add (location); }
		public static bool hasInterstitial (CBLocation location) { return ready.Contains (location); }
		public static void showInterstitial (CBLocation location)
		{
			ready.Remove (location);
			Debug.Log ("interstitial shown at " + location);
		}
	}
}
