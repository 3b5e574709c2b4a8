/*
 * A collectible star. On the first layer-8 entry it deactivates itself so it cannot be collected
 * twice, then adds one point through the parent DockerBoat.
 */
using UnityEngine;

public class DockerBstar : MonoBehaviour {
	DockerBoat myWaterLand;

	// Use this for initialization
	void Start () {
		this.myWaterLand = (DockerBoat)transform.parent.GetComponent(typeof(DockerBoat));
	}
	void OnTriggerEnter(Collider check)
	{
		if (check.gameObject.layer == 8) {
			this.gameObject.SetActive(false);
			this.myWaterLand.getStar();
		}
	}
}
