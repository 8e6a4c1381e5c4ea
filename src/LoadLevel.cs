/*
 * Opens a level's exit once three stars are held and records the finish when the player then
 * touches it. Start picks where the brick and portal slide to, Update moves them there and makes
 * this collider a trigger, and OnTriggerEnter saves the score and progress.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;


public class LoadLevel : MonoBehaviour {

	public GameObject Brick;
	public GameObject Portal;
	public GameObject CompletionGO;
	/// <summary>
	/// Cleared in Start; set on finish here and on death by PlayerScript, which stops Score's timer
	/// and blocks any further death.
	/// </summary>
	public static bool IsEnded;
	Vector3 pos;
	Vector3 Pos2;
	int Levelll;
	// Use this for initialization
	void Start ()
	{ IsEnded=false;
		pos = Brick.transform.position;
		Pos2 = Portal.transform.position;
		// The offsets turn with the gate's rounded z rotation. At 0, the brick ends 2 units lower and
		// the portal 2.5 higher; 90, 180 and 270 turn those offsets with the gate. Any other angle
		// leaves both targets where they start.
		if (Mathf.RoundToInt (transform.eulerAngles.z) == 0) {
			pos.y += -2;
			Pos2.y+=2.5f;
				
				}
		if (Mathf.RoundToInt (transform.eulerAngles.z) == 180) 
		{
				pos.y += 2;
			Pos2.y+=-2.5f;
				
				}
		if (Mathf.RoundToInt (transform.eulerAngles.z) == 270) 
		{
				pos.x += -2;
			Pos2.x+=2.5f;
				
				}
		if (Mathf.RoundToInt (transform.eulerAngles.z) == 90) 
		{
				pos.x += 2;
			Pos2.x+=-2.5f;
				
				}

	}
	
	// Update is called once per frame
	void Update () 
	{
		// Level number from characters 6 and 7 of the scene name; int.Parse throws if they are not
		// digits.
		Levelll=int.Parse(Application.loadedLevelName.Substring (6,2));
		Debug.Log ("Level "+Levelll);
		if (PlayerScript.Coins >= 3) 
		{
			iTween.MoveTo (Brick, pos, 0.8f);
			iTween.MoveTo (Portal, Pos2, 0.8f);
			collider.isTrigger=true;
		}
		
	}
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player" && PlayerScript.Coins >= 3) 
		{
			SaveScore ();
			// Progress only rises; replaying an earlier level keeps the stored value.
			if(Level.level <= Levelll)
			{

				Level.level=Levelll;
				PlayerPrefs.SetInt("Lvl",Levelll);
			}
			if(PlayerScript.Yang)
			{
				// Saved as "y" plus the two digits, which YingYangScript reads back.
				PlayerPrefs.SetInt("y"+Application.loadedLevelName.Substring(6,2),1);
			}
			MusicManager._Instance.PlayEnd();
			iTween.MoveTo(CompletionGO,new Vector3(0,0,0),0.8f);
			IsEnded=true;
		}
	}

	void SaveScore()
	{
		// Swaps this level's old score out of the total: a total of 500, an old score of 120 and a
		// new one of 150 give 530.
		int totScore = PlayerPrefs.GetInt("totalScore",0); 
		totScore -= PlayerPrefs.GetInt("S"+Application.loadedLevelName.Substring(6,2),0); 
		PlayerPrefs.SetInt("S"+Application.loadedLevelName.Substring(6,2), Score.finalScore+PlayerScript.Enimy*10); 
		print ("score saved "+(Score.finalScore+PlayerScript.Enimy*10));	
		totScore += PlayerPrefs.GetInt("S"+Application.loadedLevelName.Substring(6,2),0); 
		PlayerPrefs.SetInt("totalScore",totScore); 
		print ("total score "+totScore);
		SetLeaderBoardScrore();
	}

	void SetLeaderBoardScrore(){

			Social.ReportScore(PlayerPrefs.GetInt("totalScore",0) , "YOUR_LEADERBOARD_ID" ,delegate(bool success) {
				Debug.Log("score success is "+success);
			});
	
	}
}
