using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The game's scene list, as a build holds it: each builder creates the objects that the scripts'
/// fields and lookups need. The art is a blank placeholder: named Texture, Material and AudioClip objects.
/// </summary>
public static class Scenes
{
	public static void Register ()
	{
		Host.Scene ("Loading", Loading);
		Host.Scene ("zMenu", Menu);
		for (int i = 1; i <= 30; i++)
			Host.Scene ("Level_" + i.ToString ("00"), Level);
	}

	static GameObject Obj (string name, string tag = "Untagged", GameObject parent = null, bool active = true)
	{
		var go = new GameObject (name) { tag = tag, activeSelf = active };
		go.transform.parent = parent?.transform;
		return go;
	}

	/// <summary>
	/// Adds a component and sets the given fields by name, as the engine's scene loader does. Each public
	/// field still empty gets what its name says: an object of that name, the object's own component of
	/// that type or a new object holding one, or blank art.
	/// </summary>
	static T Add<T> (GameObject go, params object[] fields) where T : Component
	{
		var c = go.AddComponent<T> ();
		for (int i = 0; i < fields.Length; i += 2)
			typeof (T).GetField ((string)fields[i]).SetValue (c, fields[i + 1]);
		foreach (var f in typeof (T).GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly).Where (f => f.GetValue (c) == null)) {
			var type = f.FieldType;
			f.SetValue (c, type == typeof (GameObject) ? Obj (f.Name)
				: typeof (Component).IsAssignableFrom (type) ? go.GetComponents<Component> ().FirstOrDefault (type.IsInstanceOfType) ?? Obj (f.Name).AddComponent (type)
				: Activator.CreateInstance (type, f.Name));
		}
		return c;
	}

	static GameObject Body (string name, string tag = "Untagged", bool trigger = false)
	{
		var go = Obj (name, tag);
		go.AddComponent<Collider> ().isTrigger = trigger;
		return go;
	}

	static void Camera ()
	{
		Add<Fading> (Obj ("Main Camera"));
	}

	/// <summary>MusicManager reads its children's sources in Awake, so they come first.</summary>
	static void Music ()
	{
		var music = Obj ("Music");
		music.AddComponent<AudioSource> ();
		Obj ("Effects", parent: music).AddComponent<AudioSource> ();
		Obj ("Background", parent: music).AddComponent<AudioSource> ();
		Add<MusicManager> (music);
	}

	static void Loading ()
	{
		Camera ();
		Add<LoadingScreenScript> (Obj ("LoadingScreen"), "T", 3f);
		Add<ShowAds> (Obj ("Ads"));
	}

	static void Menu ()
	{
		Camera ();
		Music ();
		Add<Level> (Obj ("Levels"));
		Add<YingYangScript> (Obj ("YingYangs"));
		var background = Obj ("SelectionBG");
		background.AddComponent<Renderer> ();
		Add<SelectionMenuScript> (Obj ("SelectionMenu"), "SelectionBG", background, "SButtons", Obj ("SButtons", active: false));
	}

	static void Level ()
	{
		Camera ();
		Music ();
		var player = Body ("Player", "Player");
		player.AddComponent<Rigidbody> ();
		player.AddComponent<Animator> ();
		Add<PlayerScript> (player, "Ninja", Obj ("Ninja", parent: player), "NinjaDead", Obj ("NinjaDead", parent: player, active: false));
		player.AddComponent<TestScript> ();
		Add<Score> (Obj ("Score"));
		Add<PausedScript> (Obj ("Pause"));
		foreach (var star in new [] { "Star1", "Star2", "Star3" })
			Body (star, "Stars", true);
		Body ("YingYang", "YingYang", true);
		var completion = Obj ("CompletionGO");
		completion.transform.position = new Vector3 (0, 10, 0);
		Add<LoadLevel> (Body ("Exit", "Exit"), "CompletionGO", completion);
		var lava = Body ("Lava", "ObsF");
		lava.AddComponent<Animator> ();
		Add<LavaScript> (lava, "T", 2f, "IsOn", true);
		Add<MovingLava> (Body ("MovingLava", "ObsF"));
		var bolt = Body ("FireBolt", "ObsF");
		Add<FireBoltScript> (bolt, "ParentGo", bolt);
		var pad = Body ("Pad", trigger: true);
		pad.AddComponent<Renderer> ();
		Add<LevelButtons> (pad, "Angle", 90, "BaseAngle", 0);
		Body ("Spikes", "Obs");
		Body ("Wire", "ObsE");
	}
}
