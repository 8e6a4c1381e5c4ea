using UnityEngine;

/// <summary>
/// Keyboard test control: each press gives a one-time push of 100. A pushes +x and D pushes -x.
/// </summary>
public class TestScript : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.A)) 
		{
			rigidbody.AddForce(100f,0f,0f);
		}
		if (Input.GetKeyDown (KeyCode.W)) 
		{
			rigidbody.AddForce(0f,100f,0f);
		}
		if (Input.GetKeyDown (KeyCode.S)) 
		{
			rigidbody.AddForce(0f,-100f,0f);
		}
		if (Input.GetKeyDown (KeyCode.D)) 
		{
			rigidbody.AddForce(-100f,0f,0f);
		}

	}
}
