/*
 * Shows one of three book pages of level buttons, picked by EventListner.SelectInt, and hides
 * Lock2 and Lock3 once enough YingYang tokens and levels are saved.
 */
using UnityEngine;

public class SelectionMenuScript : MonoBehaviour {

	public GameObject SelectionBG;
	public Material Book1;
	public Material Book2;
	public Material Book3;
	public GameObject BooksBT1;
	public GameObject BooksBT2;
	public GameObject BooksBT3;
	public GameObject SButtons;
	public GameObject Lock2;
	public GameObject Lock3;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{if (EventListner.SelectInt == 1) {
			BooksBT1.SetActive(true);
			BooksBT2.SetActive(false);
			BooksBT3.SetActive(false);
			SelectionBG.renderer.material=Book1;
		}
		if (EventListner.SelectInt == 2) {
			BooksBT1.SetActive(false);
			BooksBT2.SetActive(true);
			BooksBT3.SetActive(false);
			SelectionBG.renderer.material=Book2;
		}
		if (EventListner.SelectInt == 3) {
			BooksBT1.SetActive(false);
			BooksBT2.SetActive(false);
			BooksBT3.SetActive(true);
			SelectionBG.renderer.material=Book3;
		}
		// Both conditions must hold: 7 tokens with level 8 keeps Lock2 in place.
		if (Level.YingYang >= 7 && Level.level >= 9) {
		    	Lock2.SetActive (false);
				}
		if (Level.YingYang >= 15 && Level.level >= 14) {
			Lock3.SetActive (false);
				}
		}
	void IntInc()
	{   EventListner.SelectInt++;
		SButtons.SetActive (true);
	}
	void IntDec()
	{	EventListner.SelectInt--;
		SButtons.SetActive (true);
	}

}
