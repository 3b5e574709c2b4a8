using UnityEngine;

/// <summary>
/// Race checkpoint. Race between the AI vehicles in the selected park find in missions GO. 
/// </summary>
public class RaceCheckpoint : MonoBehaviour {
	public CheckWarn firstCheck; // if your starting point is set out of the first checkpoint. else null.
	private CheckWarn currentCheck; // debug use
	private Write myWrite;
	public AIMain[] AIcars; // the pack of AI by race
	private Transform myPlayer;
	private AudioSource myAudioOk;

	private ManageMission manageMission;

}
