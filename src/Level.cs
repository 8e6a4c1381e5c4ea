/*
 * Loads the saved level progress into the shared static level at start and, every frame, hides the
 * Level2 to Level30 objects that progress has passed, then shows the YingYang total as text.
 * LoadLevel raises level when a stage is finished and YingYangScript rewrites YingYang each frame,
 * so both values shown here follow other scripts.
 */
using UnityEngine;

public class Level : MonoBehaviour
{
	/// <summary>
	/// Overwritten every frame by YingYangScript; SelectionMenuScript also reads it for its book
	/// lock checks.
	/// </summary>
	public static int YingYang;
	/// <summary>
	/// Loaded from the "Lvl" key, so it is 0 when nothing is saved, and then no object gets hidden.
	/// </summary>
	public static int level;
	public GameObject Level2;
	public GameObject Level3;
	public GameObject Level4;
	public GameObject Level5;
	public GameObject Level6;
	public GameObject Level7;
	public GameObject Level8;
	public GameObject Level9;
	public GameObject Level10;
	public GameObject Level11;
	public GameObject Level12;
	public GameObject Level13;
	public GameObject Level14;
	public GameObject Level15;
	public GameObject Level16;
	public GameObject Level17;
	public GameObject Level18;
	public GameObject Level19;
	public GameObject Level20;
	public GameObject Level21;
	public GameObject Level22;
	public GameObject Level23;
	public GameObject Level24;
	public GameObject Level25;
	public GameObject Level26;
	public GameObject Level27;
	public GameObject Level28;
	public GameObject Level29;
	public GameObject Level30;
	public TextMesh YingText;
	
	// Use this for initialization
	void Start () 
	{
		level = PlayerPrefs.GetInt("Lvl");
		Debug.Log (level);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Reaching level n hides Level(n+1): with level 3, Level2, Level3 and Level4 turn inactive
		// and the rest keep their state. Nothing here reactivates them.
		if (level >= 1) {
			Level2.SetActive (false);
		}
		if (level >= 2) {
			Level3.SetActive (false);
		}
		if (level >= 3) {
			Level4.SetActive (false);
		}
		if (level >= 4) {
			Level5.SetActive (false);
		}
		if (level >= 5) {
			Level6.SetActive (false);
		}
		if (level >= 6) {
			Level7.SetActive (false);
		}
		if (level >= 7) {
			Level8.SetActive (false);
		}
		if (level >= 8) {
			Level9.SetActive (false);
		}
		if (level >= 9) {
			Level10.SetActive (false);
		}
		if (level >= 10) {
			Level11.SetActive (false);
		}
		if (level >= 11) {
			Level12.SetActive (false);
		}
		if (level >= 12) {
			Level13.SetActive (false);
		}
		if (level >= 13) {
			Level14.SetActive (false);
		}
		if (level >= 14) {
			Level15.SetActive (false);
		}
		if (level >= 15) {
			Level16.SetActive (false);
		}
		if (level >= 16) {
			Level17.SetActive (false);
		}
		if (level >= 17) {
			Level18.SetActive (false);
		}
		if (level >= 18) {
			Level19.SetActive (false);
		}
		if (level >= 19) {
			Level20.SetActive (false);
		}
		if (level >= 20) {
			Level21.SetActive (false);
		}
		if (level >= 21) {
			Level22.SetActive (false);
		}
		if (level >= 22) {
			Level23.SetActive (false);
		}
		if (level >= 23) {
			Level24.SetActive (false);
		}
		if (level >= 24) {
			Level25.SetActive (false);
		}
		if (level >= 25) {
			Level26.SetActive (false);
		}
		if (level >= 26) {
			Level27.SetActive (false);
		}
		if (level >= 27) {
			Level28.SetActive (false);
		}
		if (level >= 28) {
			Level29.SetActive (false);
		}
		if (level >= 29) {
			Level30.SetActive (false);
		}
		// Shows "X4" for a total of 4.
		YingText.text = "X" + YingYang;
	}
}
