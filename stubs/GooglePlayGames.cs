// Stand-in for the Google Play Games plug-in (GooglePlayGames), not the real library: the sign-in and
// leaderboard service can't be had here. It signs in a local player and keeps the scores that it is
// sent, under their leaderboard ids; no account, no network.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		public static bool DebugLogEnabled;
		public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform ();
		public readonly Dictionary<string, long> scores = new Dictionary<string, long> ();
		bool signedIn;

		/// <summary>Makes this Social's active platform.</summary>
		public static void Activate ()
		{
			Social.Active = Instance;
			Log ("activated");
		}

		public void Authenticate (Action<bool> callback)
		{
			signedIn = true;
			Log ("signed in a local player");
			callback (true);
		}

		/// <summary>Answers false, and keeps nothing, before the player has signed in.</summary>
		public void ReportScore (long score, string board, Action<bool> callback)
		{
			if (signedIn)
				scores[board] = score;
			Log ("score " + score + " to " + board + (signedIn ? "" : " refused: not signed in"));
			callback (signedIn);
		}

		static void Log (string message)
		{
			if (DebugLogEnabled)
				Debug.Log ("[Play Games] " + message);
		}
	}
}
