/*
 * Counts the YingYang tokens saved per level. Start copies the keys y01 to y30 into Y1 to Y30, and
 * Update sums them into Level.YingYang every frame, where Level displays the total and
 * SelectionMenuScript checks it for its locks.
 */
using UnityEngine;
public class YingYangScript : MonoBehaviour {
	/// <summary>
	/// Each is 1 once LoadLevel has saved that level's token, else 0, as PlayerPrefs.GetInt returns
	/// 0 for a missing key.
	/// </summary>
	public static int Y1;
	public static int Y2;
	public static int Y3;
	public static int Y4;
	public static int Y5;
	public static int Y6;
	public static int Y7;
	public static int Y8;
	public static int Y9;
	public static int Y10;
	public static int Y11;
	public static int Y12;
	public static int Y13;
	public static int Y14;
	public static int Y15;
	public static int Y16;
	public static int Y17;
	public static int Y18;
	public static int Y19;
	public static int Y20;
	public static int Y21;
	public static int Y22;
	public static int Y23;
	public static int Y24;
	public static int Y25;
	public static int Y26;
	public static int Y27;
	public static int Y28;
	public static int Y29;
	public static int Y30;
	
	// Use this for initialization
	void Start ()
	{
		// Read only here, so a key written later is counted only once this script starts again
		// after a scene load.
		Y1=PlayerPrefs.GetInt("y01");
		Y2=PlayerPrefs.GetInt("y02");
		Y3=PlayerPrefs.GetInt("y03");
		Y4=PlayerPrefs.GetInt("y04");
		Y5=PlayerPrefs.GetInt("y05");
		Y6=PlayerPrefs.GetInt("y06");
		Y7=PlayerPrefs.GetInt("y07");
		Y8=PlayerPrefs.GetInt("y08");
		Y9=PlayerPrefs.GetInt("y09");
		Y10=PlayerPrefs.GetInt("y10");
		Y11=PlayerPrefs.GetInt("y11");
		Y12=PlayerPrefs.GetInt("y12");
		Y13=PlayerPrefs.GetInt("y13");
		Y14=PlayerPrefs.GetInt("y14");
		Y15=PlayerPrefs.GetInt("y15");
		Y16=PlayerPrefs.GetInt("y16");
		Y17=PlayerPrefs.GetInt("y17");
		Y18=PlayerPrefs.GetInt("y18");
		Y19=PlayerPrefs.GetInt("y19");
		Y20=PlayerPrefs.GetInt("y20");
		Y21=PlayerPrefs.GetInt("y21");
		Y22=PlayerPrefs.GetInt("y22");
		Y23=PlayerPrefs.GetInt("y23");
		Y24=PlayerPrefs.GetInt("y24");
		Y25=PlayerPrefs.GetInt("y25");
		Y26=PlayerPrefs.GetInt("y26");
		Y27=PlayerPrefs.GetInt("y27");
		Y28=PlayerPrefs.GetInt("y28");
		Y29=PlayerPrefs.GetInt("y29");
		Y30=PlayerPrefs.GetInt("y30");
}
	
	// Update is called once per frame
	void Update () 
	{

		// With only y03 and y07 saved, the sum is 2.
		Level.YingYang=Y1+Y2+Y3+Y4+Y5+Y6+Y7+Y8+Y9+Y10+Y11+Y12+Y13+Y14+Y15+Y16+Y17+Y18+Y19+Y20+Y21+Y22+Y23+Y24+Y25+Y26+Y27+Y28+Y29+Y30;
	}
}
