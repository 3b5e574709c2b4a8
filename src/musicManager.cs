/*
 * Keeps one static music source that other scripts pause and resume. Stopping saves the playback
 * time under musicB, then fades the volume down by one per second and stops the source. Resuming
 * seeks to the saved time and fades back up to full volume.
 */
using UnityEngine;

public class musicManager : MonoBehaviour {
	
	public static bool isPlaying;
	
	public static AudioSource audi;
	
	public static bool volumeLow;
	
	// Use this for initialization
	void Awake () {
		audi = GetComponent<AudioSource>();

		
		
	}
	
	public static void saveTimeMusicAndStop(){
		if(audi.isPlaying == true){
			volumeLow = true;
			PlayerPrefs.SetFloat("musicB", audi.time);
		}
		
	}
	
	public static void loadTimeMusicAndPlay(){
		volumeLow = false;
		if(PlayerPrefs.HasKey("musicB")){
			audi.time = PlayerPrefs.GetFloat("musicB");
		}
		
		audi.Play();
	}
	
	// Update is called once per frame
	void Update () {
		if(volumeLow == true){
			
			if(audi.volume>0){
				audi.volume -= Time.deltaTime;
			}else{
				if(audi.isPlaying ==true){
					audi.Stop();
					
				}
				
			}
			
		}else{
			if(audi.volume<1){
				audi.volume += Time.deltaTime;
			}
		}
	}
}
