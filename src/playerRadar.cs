/*
 * Measures the distance from the main camera to the car each frame, caps it at the radar's range
 * and passes the scaled value to the radar as RadarSpeed, so the value gets smaller as the two get
 * closer.
 */
using UnityEngine;
public class playerRadar : MonoBehaviour {

	public Transform copter;
	public Transform car;
	public float dist;
	public float maxdist;
	public RadarController radar;
	public float maxblip;
	public float minblip;
	public float blip;
	public AudioClip blipsound;
	public AudioSource sfx;


	public bool complete;

	void Start () {
		sfx.volume = 0.1f;
		radar = GetComponent<RadarController>();
		copter = GameObject.Find("Main Camera").transform;
		maxdist = radar.RadarRange;
	}

	public void sfxRadar(){


				
		// Update caps dist at maxdist, so a blip plays only when the car is strictly inside range.
		if(dist < maxdist){

			sfx.PlayOneShot(blipsound);
		
		}
	}
	void Update(){

		dist = Vector3.Distance(copter.position, car.position);


		if (dist > maxdist) {
						dist = maxdist;
				}

		// For example, with maxdist 100 and maxblip 2, a distance of 25 gives 0.5, unless that is
		// below minblip.
		blip = dist / maxdist * maxblip;
		if (blip < minblip) {
						blip = minblip;
				}


			
		radar.RadarSpeed = blip;

		}
}
