/*
 * Holds one mission's settings for the mission scripts, such as Type, the star thresholds and
 * extra options.
 */
using UnityEngine;

/// <summary>
/// OneMission class (type declaration). C# format.
/// </summary>
public class OneMission {
    public int Id = 1;
	public int Type = 0;
	public string strType = "";
	public bool HasSB  ;
	public int TypeSB ;
	public string starmsg = "";
	public string starunite = "";
	
	public float star3 =0;
	public float star2 = 0;
	public string starsigne3 = "<=";
	public string starsigne2 = "<=";

	
	public string introCam1 = "";
	public string introCam2 = "";
	public string introCam3 = "";
	
	public string line1 = "";
	public string line2 = "";
	
	/// <summary>
	/// Meaning depends on the mission: RescueMain reads opt1 as its time limit, and RadarMain uses
	/// it to pick the radar.
	/// </summary>
	public float opt1 = 0;
	public float opt2 = 0;
	public float opt3 = 0;
}
