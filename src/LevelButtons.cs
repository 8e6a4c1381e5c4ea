/*
 * Toggles Trap between two z rotations each time the player enters this trigger, showing Open
 * while the player stands on it and Close after.
 */
using UnityEngine;

public class LevelButtons : MonoBehaviour {

	public GameObject Trap;
	public Material Open;
	public Material Close;
	public int Angle;
	public int BaseAngle;

	// Use this for initialization
	void Start ()
	{}
	// Update is called once per frame
	void Update () 
	{}
	void OnTriggerEnter(Collider Col)
		{
		if (Col.gameObject.tag == "Player") {
				MusicManager._Instance.ButtonC();
			// With Angle 90 and BaseAngle 0, a trap at 90 turns to 0 and one at 0 turns to 90;
			// below both values nothing turns.
			if(Mathf.Abs(Trap.transform.eulerAngles.z) >= Angle)
				{
					iTween.RotateTo(Trap,new Vector3(0,0,BaseAngle),0.8f);
		
				}
			else if(Mathf.Abs(Trap.transform.eulerAngles.z) >= BaseAngle)

				{
					iTween.RotateTo(Trap,new Vector3(0,0,Angle),0.8f);
				}
			MusicManager._Instance.WoodR();
			gameObject.renderer.material=Open;
		}}
	void OnTriggerExit(Collider Col)
	{
	
		if (Col.gameObject.tag == "Player") {
			gameObject.renderer.material=Close;

		}
	
	}
}
