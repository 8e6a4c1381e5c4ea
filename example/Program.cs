/*
 * Each input line is split into words and handed to Run, which switches on the first word. The
 * commands either drive Host, set the tilt, send a message to a live object or load a scene by
 * name. "show" prints the scene, its objects and the prefs instead. A bad number, an unknown key
 * name, a missing object or a missing word prints the line with the error, and reading goes on.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// The host's part of the engine: registers the scenes, loads the first, then feeds the game the
// commands read from standard input, one a line, and saves PlayerPrefs when input ends, as at quitting.
Scenes.Register ();
Application.LoadLevel (0);
// The loop ends only at end of input, so the save below runs once, after the last command.
for (string line; (line = Console.ReadLine ()) != null;) {
	// RemoveEmptyEntries drops the empty words that runs of spaces would give, and a blank line
	// yields no words and is skipped.
	var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
	try {
		if (words.Length > 0)
			Run (words);
	} catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) {
		// Only these three exception types are caught; any other ends the program before
		// PlayerPrefs.Save.
		Console.WriteLine (line + ": " + e.Message);
	}
}
PlayerPrefs.Save ();

static void Run (string[] w)
{
	// Unlike GameObject.Find, this matches inactive objects too, and it throws, rather than
	// returning null, when the name is absent.
	GameObject Named (int i) => Host.objects.FirstOrDefault (o => o.name == w[i]) ?? throw new ArgumentException ("no live object named " + w[i]);
	// Invariant culture makes "0.5" parse the same whatever the machine's locale.
	float Number (int i) => float.Parse (w[i], CultureInfo.InvariantCulture);
	switch (w[0]) {
	case "run": Host.Run (Number (1)); break;
	case "tilt": Input.acceleration = new Vector3 (Number (1), Number (2), 0); break;
	// Enum.Parse is case-sensitive, so "a" fails where "A" works.
	case "key": Host.Key (Enum.Parse<KeyCode> (w[1])); break;
	case "click": Host.Click (Number (1), Number (2)); break;
	case "touch": Host.Touch (Named (1), Named (2)); break;
	case "part": Host.Part (Named (1), Named (2)); break;
	case "send": Named (1).SendMessage (w[2]); break;
	case "load": Application.LoadLevel (w[1]); break;
	case "show":
		Console.WriteLine ("scene " + Application.loadedLevelName);
		// Skip(1) leaves out each object's Transform, which the GameObject constructor always adds
		// first.
		foreach (var o in Host.objects)
			Console.WriteLine ("  " + o.name + (o.activeSelf ? " on " : " off ") + o.transform.position + " z " + o.transform.eulerAngles.z
				+ string.Concat (o.GetComponents<Component> ().Skip (1).Select (c => "; " + c)));
		Console.WriteLine ("PlayerPrefs " + string.Join (" ", Host.Prefs.Select (p => p.Key + "=" + p.Value)));
		break;
	default: Console.WriteLine ("unknown command " + w[0]); break;
	}
}
