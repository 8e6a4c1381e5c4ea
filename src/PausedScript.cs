/*
 * Shows a pause overlay while PlayerScript.IsPaused is set, freezing time and offering menu,
 * replay and resume buttons, and hides PauseBT meanwhile.
 */
using UnityEngine;

public class PausedScript : MonoBehaviour {


	public GameObject PauseBT;
	public Texture PauseBG;
	public Texture ResumeBT;
	public Texture MenuBT;
	public Texture ReplayBT;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (!PlayerScript.IsPaused) 
		{
			PauseBT.SetActive(true);
		}
		if (PlayerScript.IsPaused) 
		{
			PauseBT.SetActive(false);
		}
	}
	void OnGUI()
	{if (PlayerScript.IsPaused) 
		{
			// Time.timeScale carries over between scenes, so each button sets it back to 1 before
			// leaving.
			Time.timeScale=0;
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),PauseBG);
			// Square buttons 13% of the screen width wide, at 20%, 43% and 67% across and 40%
			// down.
			if(GUI.Button(new Rect(Screen.width*0.20f, Screen.height*0.4f,Screen.width*0.13f,Screen.width*0.13f),MenuBT,GUIStyle.none))
			{Time.timeScale=1;
				// Opens the menu on the first book page.
				EventListner.SelectInt=1;
				PlayerScript.IsPaused=false;
				Application.LoadLevel("zMenu");
			}
			if(GUI.Button(new Rect(Screen.width*0.43f, Screen.height*0.4f,Screen.width*0.13f,Screen.width*0.13f),ReplayBT,GUIStyle.none))
			{Time.timeScale=1;
				PlayerScript.IsPaused=false;
				Application.LoadLevel(Application.loadedLevel);
			}
			if(GUI.Button(new Rect(Screen.width*0.67f, Screen.height*0.4f,Screen.width*0.13f,Screen.width*0.13f),ResumeBT,GUIStyle.none))
			{
				PlayerScript.IsPaused=false;
				Time.timeScale=1;
			}
		}
	}

}
