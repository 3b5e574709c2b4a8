/*
 * Plays a random clip unless one is already playing, with volume falling linearly to zero at
 * distanceHeard from the camera.
 */
using UnityEngine;

public class DumpSFX : MonoBehaviour {

	public AudioSource audi;
	public AudioClip[] sfx;
	public float distanceHeard;
	public float maxVolume;

	public void playSFX(Transform cam, Transform obj){

			if(!audi.isPlaying){
				float dist = Vector3.Distance(cam.position, obj.position);
				if(dist < distanceHeard){
					audi.pitch = Random.Range(0.91f,1.01f);
					// At half of distanceHeard with maxVolume 0.8, the volume is 0.5 × 0.8 = 0.4.
					audi.volume = (1 - dist/distanceHeard)*maxVolume;
				}else{
					audi.volume = 0;
				}
				audi.PlayOneShot(sfx[Random.Range(0,sfx.Length)]);
			}
	}

}
