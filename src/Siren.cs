/*
 * The siren sound of a police vehicle: Play and Stop drive the AudioSource on the same object.
 * GyroManage calls them when the lights go on and off.
 */
using UnityEngine;

public class Siren : MonoBehaviour
{
	public void Play() {
		audio.Play();
	}

	public void Stop() {
		audio.Stop();
	}
}
