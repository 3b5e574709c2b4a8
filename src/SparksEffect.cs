/*
 * Switches the attached particle emitter and this object's audio on and off together for a spark
 * effect.
 */
using UnityEngine;

public class SparksEffect : MonoBehaviour
{
	private ParticleEmitter myEmit;
	
	
	void Awake ()
	{
		myEmit=GetComponent<ParticleEmitter>();
	}
	
	public void ActiveSparks(){
		myEmit.emit=true;
		audio.Play();
	}
	
	public void DesactiveSparks(){
		myEmit.emit=false;
		audio.Stop();
	}
	
}
