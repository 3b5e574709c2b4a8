/*
 * Flashes a lens flare and plays a sound when the player passes within 80 at a Speed above 32, at
 * most once every 6 s; activeFlash can also be called directly.
 */
using UnityEngine;

public class RadarFlash : MonoBehaviour {
	
	private HelicopterController myCar;
	private Transform thisTransform;
	private Transform myPlayer;
	
	public LensFlare white;
	public float maxBright = 15;
	private float lastTimeFlash = 6;
	private int sensFlash = 1;
	private float timeFlash;
	public bool enableFlash;
	
	void Start () {
		myCar = GameObject.Find("Player").GetComponent<HelicopterController>();
		myPlayer=myCar.transform;
		thisTransform=transform;
		lastTimeFlash=-1000.0f;
	}
	
	void Update() {

		if (enableFlash) {
			// timeFlash climbs 10 per second past 1.5, then falls below 0, which ends the flash;
			// brightness is clamped, so it holds at maxBright from 1 to 1.5.
			timeFlash += Time.deltaTime * 10 * sensFlash;
			if (timeFlash > 1.5f) {
				sensFlash = -1;
			} else if (timeFlash < 0) {
				enableFlash = false;
			}
			white.brightness = maxBright * Mathf.Clamp01(timeFlash);
		}
		
		if ((Time.time - lastTimeFlash) < 6 || Config.refreshObjectQuality) {
			return;
		} 
	
	   	if (myCar.SpeedTotal>32) {
		   	float d = Utils.DistanceFast(myPlayer.position, thisTransform.position);
	   		if (d < 80) {
	   			activeFlash();
	   		}
	   	}

	}
	
	public void activeFlash() {
		lastTimeFlash = Time.time;
		enableFlash = true;
		sensFlash = 1;
		timeFlash = 0;
		audio.Play ();
 	}
}
