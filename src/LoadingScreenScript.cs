using UnityEngine;
using System.Collections;

public class LoadingScreenScript : MonoBehaviour {
	
	public float T;
	
	public GameObject LeverLogo;
	public GameObject Lever;

	/// <summary>
	/// Play Games is only activated and signed in when some network is reachable.
	/// </summary>
	void Awake()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
			// Activate the Google Play Games platform
			GooglePlayGames.PlayGamesPlatform.Activate ();
			// Authenticate and register a ProcessAuthentication callback
			// This will prompt the user for permission to access their Google Play Games account
			Social.localUser.Authenticate (delegate(bool success) {
				Debug.Log("success is "+success);
			});
		}
	}
	// Use this for initialization
	void Start () 
	{
		StartCoroutine (LoadMenu (T));
		iTween.MoveTo(LeverLogo,new Vector3(6.14f,2f,-10f),2f);
		StartCoroutine (MoveUp ());
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	/// <summary>
	/// Waits T seconds, then fades. The menu loads only after the fade time returned by Fading has
	/// passed. This needs a scene object named "Main Camera" with a Fading component.
	/// </summary>
	IEnumerator LoadMenu (float T)
	{
		yield return new WaitForSeconds (T);
		float fadeTime = GameObject.Find("Main Camera").GetComponent<Fading>().BeginFade(1);
		yield return new WaitForSeconds(fadeTime);
		Application.LoadLevel("zMenu");
	}
	
	/// <summary>
	/// The lever starts rising after the 2-second logo move has finished.
	/// </summary>
	IEnumerator MoveUp ()
	{
		yield return new WaitForSeconds (2);
		
		iTween.MoveBy(Lever,new Vector3(0f,5f,0f),2f);
	}
}
