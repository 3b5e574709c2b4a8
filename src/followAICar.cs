/*
 * Each frame sets one AI car controller's target to the other AI car's transform.
 */
using UnityEngine;

public class followAICar : MonoBehaviour {

	public CarAIControlLighto targetAi;
	public CarAIControlLighto aicontrol;

	// Update is called once per frame
	void Update () {
		
		aicontrol.target = targetAi.transform;
	}
}
