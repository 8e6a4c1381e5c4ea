using UnityEngine;

/// <summary>
/// Time-based score that stops counting while paused or after the level ends.
/// </summary>
public class Score : MonoBehaviour {
	public float TimeTaken;
	public static int finalScore;
	public static int totalScore;


	// Use this for initialization
	void Start () 
	{		TimeTaken=0;
	}
	
	// Update is called once per frame
	void Update ()
	{ 
		if (!PlayerScript.IsPaused && !LoadLevel.IsEnded) {
				TimeTaken += Time.deltaTime;
			}
		// Score is 1000 divided by elapsed seconds, rounded. For example, 20 s gives 50 and 8 s
		// gives 125.
		finalScore=Mathf.RoundToInt(1000f/TimeTaken);
	}

}
