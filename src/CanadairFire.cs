/*
 * One fire that burns down while a layer-14 collider is inside its trigger and the CanadairMain
 * two parents up is dumping water. At zero it stops both emitters, plays the main's sound and
 * hides its ColFire child.
 */
using UnityEngine;

public class CanadairFire : MonoBehaviour {

	public ParticleEmitter effect1;
	public ParticleEmitter effect2;
	private CanadairMain myMain;
	public bool isPlayerIn;
	private GameObject colfire;
	public float isLife = 1f;
	private float timeToExtinguish = 2.6f;

	void Awake(){
		myMain = (CanadairMain) transform.parent.parent.GetComponent(typeof(CanadairMain));
		isPlayerIn = false;
		colfire = transform.FindChild("ColFire").gameObject;
	}
	
	void Start () {
		isLife = 1f;
	}
	
	void Update () {
		if(isPlayerIn && isLife > 0f && myMain.isVidange){
			// Starting from 1, about 2.6 s of continuous dumping puts it out.
			isLife -= Time.deltaTime / timeToExtinguish;
			Extinguish();
		}
	}
	
	private void Extinguish(){
		if(isLife <= 0f){
			effect1.emit = false;
			effect2.emit = false;
			myMain.audio.Play();
			colfire.SetActive(false);
			isPlayerIn = false;
		}
	}
	
	void OnTriggerEnter(Collider other){
	    if(other.gameObject.layer == 14 && isLife > 0f){
			isPlayerIn = true;
		}
	}
	
	void OnTriggerExit(Collider other){
	    if(other.gameObject.layer == 14){
			isPlayerIn = false;
		}
	}
}
