using UnityEngine;

/// <summary>
/// Holds the menu settings that the other scripts read.
/// </summary>
public class EventListner : MonoBehaviour {

	/// <summary>
	/// While false, MusicManager mutes all three sources. Nothing sets it, so it starts on.
	/// </summary>
	public static bool MusicBool = true;
	/// <summary>
	/// Book shown by the selection menu, 1 to 3. PausedScript sets 1 before it loads the menu.
	/// </summary>
	public static int SelectInt = 1;
}
