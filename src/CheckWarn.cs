using UnityEngine;

/// <summary>
/// Check warn. For mission type 0 and 33 - used in checkpoint script. Each checkpoint is this class. Clignote or not when the player into.
/// </summary>
public class CheckWarn : MonoBehaviour {
	private Material thisRenderer;
	private Material childRenderer;
	public CheckWarn nextCheck;
	private CheckMain myCheckmain;
	
	public Color color1;
	public Color color2;
	
	public bool isActive = false;
	
	void Awake() {
		thisRenderer = renderer.material;
		if (transform.FindChild("torusgrand")) childRenderer = transform.FindChild("torusgrand").GetComponent<Renderer>().material;
		myCheckmain = (CheckMain)GameObject.Find ("Mission").GetComponent(typeof(CheckMain));
		thisRenderer.color = color2;
		if (childRenderer) childRenderer.color = color2;
		stopClignote (false);
	}
	
	// stop lookShader, desactive to shortcut the end
	public void stopClignote (bool desactive) {
		isActive = false;
		thisRenderer.color = color2;
		if (childRenderer) childRenderer.color = color2;
		gameObject.SetActive( !desactive);
	}
	
	public void startClignote () {
		isActive = true;
		thisRenderer.color = color1;
		if (childRenderer) childRenderer.color = color1;
	}
	
	void OnTriggerEnter(Collider check) {
		if (isActive == false) return;
		if ( check.gameObject.layer==8) {
			myCheckmain.validCheckPoint();							
		}
	}
}
