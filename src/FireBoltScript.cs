using UnityEngine;
using System.Collections;

/// <summary>
/// Pushes ParentGo along its own x axis every frame and removes it after a fixed lifetime.
/// </summary>
public class FireBoltScript : MonoBehaviour {

	public GameObject ParentGo;
	// Use this for initialization
	void Start () {
		StartCoroutine(DestroyIT ());
	}
	
	// Update is called once per frame
	void Update () {
		// Moves 0.15 units per frame, not per second, in ParentGo's local space.
		ParentGo.transform.Translate (0.15f,0,0);
	}
	IEnumerator DestroyIT()
	{
		// The bolt is destroyed 10 seconds after Start, whether or not it hit anything.
		yield return new WaitForSeconds (10);
		Destroy (ParentGo);

	}
}
