using UnityEngine;

/// <summary>
/// Drifts lava 0.002 local units per frame. Type 0 moves down, 1 up, 2 left and 3 right. Any other
/// type stays still.
/// </summary>
public class MovingLava : MonoBehaviour {
	public int type;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Lava holds still while the game is paused.
		if (!PlayerScript.IsPaused) {
			if (type == 0) {
				transform.Translate (0f, -0.002f, 0f);
			}
			if (type == 1) {
				transform.Translate (0f, 0.002f, 0f);
			}
			if (type == 2) {
				transform.Translate (-0.002f, 0f, 0f);
			}
			if (type == 3) {
				transform.Translate (0.002f, 0f, 0f);
			}
		}
	}
}
