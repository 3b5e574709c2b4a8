/*
 * Destroys its object timeDestroy seconds after Awake; later changes have no effect.
 */
using UnityEngine;

public class DestroyTime : MonoBehaviour {
	
	public float timeDestroy = 3;
	void Awake () {
		Destroy (gameObject, timeDestroy);
	}
}
