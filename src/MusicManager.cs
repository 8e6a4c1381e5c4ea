/*
 * Plays the game's sounds through the shared _Instance on three AudioSources: its own for short
 * effects, its first child's for portal, kill and wood sounds, and its second child's for
 * background and end music. Each call swaps the clip on its source, cutting off whatever that
 * source was playing.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour {
	//MusicSound
	public AudioClip StarCollect;
	public AudioClip YingYang;
	public AudioClip OpenPort;
	public AudioClip DieNormal;
	public AudioClip DieFire;
	public AudioClip DieElect;
	public AudioClip KillEnemy;
	public AudioClip BGMusic;
	public AudioClip Wood;
	public AudioClip ButtonClick;
	public AudioClip EndMusic;
	AudioSource myAudio;
	AudioSource childAudio;
	AudioSource bgAudio;


	public static MusicManager _Instance;

	void Awake()
	{
		// Set in Awake, so callers need this object to be awake first; a later instance replaces
		// it.
		_Instance = this;
		myAudio = GetComponent<AudioSource>();
		// Expects at least two children, each with an AudioSource.
		childAudio = transform.GetChild(0).GetComponent<AudioSource>();
		bgAudio = transform.GetChild(1).GetComponent<AudioSource>();
	}
	// Use this for initialization
	void Start () {
		bgAudio.clip = BGMusic;
		bgAudio.Play ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Reapplied every frame: 0.7 when MusicBool is on, silent when it is off.
		if (EventListner.MusicBool) {
			myAudio.volume = 0.7f;
			childAudio.volume = 0.7f;
			bgAudio.volume = 0.7f;

		} 
		if (!EventListner.MusicBool) {
			myAudio.volume = 0f;
			childAudio.volume = 0f;
			bgAudio.volume = 0f;
		}
	}

	public void PlayStarCollect()
	{
		myAudio.clip = StarCollect;
		myAudio.Play ();
	}
	public void YingYan()
	{
		myAudio.clip = YingYang;
		myAudio.Play ();
	}
	public void Die()
	{
		myAudio.clip = DieNormal;
		myAudio.Play ();
	}
	public void DieF()
	{
		myAudio.clip = DieFire;
		myAudio.Play ();
	}
	public void DieE()
	{
		myAudio.clip = DieElect;
		myAudio.Play ();
	}
	public void OpenPortal()
	{childAudio.clip = OpenPort;
	childAudio.loop = false;
		childAudio.Play ();
	}
	public void KillE()
	{
		childAudio.clip = KillEnemy;
		childAudio.loop = false;
		childAudio.Play ();
	}
	public void WoodR()
	{
		childAudio.clip = Wood;
		childAudio.loop = false;
		childAudio.Play ();

	}
	public void PlayEnd()
	{
		bgAudio.clip = EndMusic;
		bgAudio.loop = false;
		bgAudio.Play();
	}
	public void ButtonC()
	{
		myAudio.clip = ButtonClick;
		myAudio.Play();
	}
}
