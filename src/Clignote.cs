/*
 * Blinks the material between colorWarn for 1 s and white for 0.6 s, with Warn1 rescheduling
 * itself through Invoke while isWarning holds.
 */
using UnityEngine;

public class Clignote : MonoBehaviour {

	public Color colorWarn;
	private Renderer allRenderer;
	private bool trigger;
	public bool isWarning = true;

	void Start () {
		trigger = false;
		allRenderer = renderer;
		
		if (isWarning) {
			Warn1();
		}
	}
	
	void Warn1() {
		if (!isWarning) {
			return;
		}
		trigger = ! trigger;
		if (trigger) {
			changeColor(colorWarn);
			Invoke("Warn1",1F);
		} else {
			changeColor(Color.white);
			Invoke("Warn1",0.6F);
		}
	}	
	
	public void setWarning(bool iswarn) {
		isWarning = iswarn;
		if (isWarning) {
			// Cancelling first keeps a running chain from doubling the blink rate.
			CancelInvoke();
			Warn1();
		} else {
			changeColor(Color.white);
		}
	}
	
	private void changeColor(Color colorTmp) {
		allRenderer.material.color = colorTmp;
	}
}
