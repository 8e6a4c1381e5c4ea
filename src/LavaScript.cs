using UnityEngine;
using System.Collections;

/// <summary>
/// Flips IsOn after T seconds and drives both the lava animation and the collider from it.
/// </summary>
public class LavaScript : MonoBehaviour {

	public Animator Lava;
	public bool IsOn;
	public float T;
	bool Toggling;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// One cycle runs at a time; the next starts once it has ended.
		if (!Toggling) {
			Toggling = true;
			StartCoroutine (BoolT (T));
		}

		// While the lava is on, the collider is solid and blocks the player. While it is off, the
		// collider is a trigger and lets the player pass.
		collider.isTrigger = !IsOn;
		Lava.SetBool ("IsOn", IsOn);

	}
	IEnumerator BoolT(float T)
	{if (IsOn) 
		{yield return new WaitForSeconds (T);
			IsOn=false;
		}
		if (!IsOn) 
		{
			yield return new WaitForSeconds (T);
			IsOn=true;
		}
		Toggling=false;
	}
}
