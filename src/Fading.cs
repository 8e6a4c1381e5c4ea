using UnityEngine;

/// <summary>
/// Draws a texture over the whole screen to fade to black and back. It sits on "Main Camera".
/// </summary>
public class Fading : MonoBehaviour {

	public Texture fadeTexture;
	public float fadeSpeed = 0.8f;

	float alpha;
	int fadeDir = -1;

	void OnGUI ()
	{
		// Alpha moves by direction x speed each second and is held between 0 and 1.
		alpha = Mathf.Clamp01 (alpha + fadeDir * fadeSpeed * Time.deltaTime);
		GUI.color = new Color (GUI.color.r, GUI.color.g, GUI.color.b, alpha);
		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), fadeTexture);
	}

	/// <summary>
	/// Starts a fade, 1 to black and -1 back, and returns the seconds that it takes.
	/// </summary>
	public float BeginFade (int direction)
	{
		fadeDir = direction;
		return 1f / fadeSpeed;
	}
}
