/*
 * Pulses up to six lens flares as a rotating light: red, white and blue follow one sine wave a
 * quarter cycle apart, at 15 radians per second.
 */
using UnityEngine;

public class Gyrophare : MonoBehaviour {
	public LensFlare blue;
	public LensFlare red;
	public LensFlare white;
	public LensFlare blue2;
	public LensFlare red2;
	public LensFlare white2;
	public bool isActive;
	public float MaxBright = 6;
	private float time;
	
	void Awake() {
		time = 0;
	}
	/// <summary>
	/// Also enables or disables this component, so Update stops while the light is off.
	/// </summary>
	public void SetActive(bool yes) {
		isActive = yes;
		enabled = isActive;
		if (blue) { blue.enabled = yes; }
		if (red) { red.enabled = yes; }
		if (white) { white.enabled = yes; }
		if (blue2) { blue2.enabled = yes; }
		if (red2) { red2.enabled = yes; }
		if (white2) { white2.enabled = yes; }
	}
	void Update () {
		time += Time.deltaTime*15;
		float hmax = MaxBright/2;
		// Brightness runs from 0 to MaxBright; with 6, when red peaks at 6, white is at 3 and blue
		// at 0.
		float d = hmax + hmax * Mathf.Sin(time);
		if (red) {
			red.brightness = d;
		}
		if (red2) {
			red2.brightness = d;
		}
		d = hmax + hmax * Mathf.Sin(time+Mathf.PI/2);
		if (white) {
			white.brightness = d;
		}
		if (white2) {
			white2.brightness = d;
		}
		d = hmax + hmax * Mathf.Sin(time+Mathf.PI);
		if (blue) {
			blue.brightness = d;
		}
		if (blue2) {
			blue2.brightness = d;
		}
	}
}
