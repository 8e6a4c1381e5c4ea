/*
 * Moves the player from device tilt, counts stars, ends the run on hazard contact and keeps the
 * score texts current. Its statics hold shared run state: Start resets Coins, Enimy, Yang and
 * IsPaused on each scene load, while Died keeps counting across reloads for ShowAds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class PlayerScript : MonoBehaviour 
{
	public static bool IsPaused;
	public static int Coins;

	public static int Enimy;
	public GameObject Ninja;
	public GameObject NinjaDead;
	public Animator HeroAnim;
	public static int Died;

	public TextMesh EnimyT;
	public TextMesh FinalScore;
	public TextMesh TScore;

	public static bool Yang;

	float AccX;
	float AccY;

	// Use this for initialization
	void Start () 
	{
		Yang=false;
		Enimy=0;
		IsPaused = false;
		Coins = 0;
		Time.timeScale = 1;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Each enemy adds 10, so 3 enemies show "X 3 = 30".
		EnimyT.text = "X "+Enimy+" = "+Enimy*10;
		FinalScore.text = "Score "+Score.finalScore+" + "+Enimy*10+" = "+(Score.finalScore+Enimy*10);
		TScore.text = "Total Score = "+PlayerPrefs.GetInt("totalScore");
		Screen.sleepTimeout = SleepTimeout.NeverSleep;	
		AccX = Input.acceleration.x;
		AccY = Input.acceleration.y;
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			IsPaused=!IsPaused;
		}
		if(!IsPaused)
		{
			Time.timeScale=1;
			// Tilt within ±0.1 on an axis is ignored; beyond that the force is 8 times the
			// reading, so 0.5 gives 4.
			if (AccX < -0.1f) {
				rigidbody.AddForce (AccX * 8, 0f, 0f);
			}
			if (AccX > 0.1f) {
				rigidbody.AddForce (AccX * 8, 0f, 0f);
			}
			if (AccY < -0.1f) {
				rigidbody.AddForce (0f, AccY * 8, 0f);
			}
			if (AccY > 0.1f) {
				rigidbody.AddForce (0f, AccY * 8, 0f);
			}
		}
	}
	void OnCollisionEnter(Collision Col)
	{
		// The IsEnded check lets only the first hazard hit count, and a finished level ignores
		// hits. ObsE and ObsF set animator State 1 or 2 instead of swapping in NinjaDead.
		if (Col.gameObject.tag == "Obs"&& !LoadLevel.IsEnded) 
		{
				Died++;
			LoadLevel.IsEnded=true;
			NinjaDead.SetActive(true);
			Ninja.SetActive(false);
			StartCoroutine(Die());
			MusicManager._Instance.Die();
		}
		if (Col.gameObject.tag == "ObsE"&& !LoadLevel.IsEnded) 
		{
				Died++;
			LoadLevel.IsEnded=true;
			HeroAnim.SetInteger("State", 1);
			StartCoroutine(Die());
			MusicManager._Instance.DieE();
		}
		if (Col.gameObject.tag == "ObsF"&& !LoadLevel.IsEnded) 
		{
				Died++;
			LoadLevel.IsEnded=true;
			HeroAnim.SetInteger("State", 2);
			StartCoroutine(Die());
			MusicManager._Instance.DieF();
		}
		if(Col.gameObject.tag=="Exit")
		{}
	}
	IEnumerator Die()
	{
		GameObject.Find("Main Camera").GetComponent<Fading>().BeginFade(1);
		yield return new WaitForSeconds (1f);
		Application.LoadLevel(Application.loadedLevel);
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Stars") {
			MusicManager._Instance.PlayStarCollect();
			// Checked before the increment, so the portal sound plays on the third star.
			if(Coins==2)
			{MusicManager._Instance.OpenPortal();
			}
			Coins++;
			Destroy (col.gameObject);
		}
		if (col.gameObject.tag == "YingYang") {
			MusicManager._Instance.YingYan();
			Yang=true;
			PlayerPrefs.Save();
		}



	}

}
