/*
 * A drop-zone trigger for DockerBoat. The first time a magnet-tagged CanMagnet enters, it is
 * marked as in the trash, which also stops Aimant from grabbing it again, and the parent mission
 * counts it.
 */
using UnityEngine;

public class DockerBend : MonoBehaviour {
	private DockerBoat myMission;
	
	// Use this for initialization
	void Start () {
		this.myMission = (DockerBoat)transform.parent.GetComponent(typeof(DockerBoat));
	}
	void OnTriggerEnter(Collider check)
	{

		// aimant layer is 11
		if (check.gameObject.layer == 11 && check.gameObject.CompareTag("Aimant"))
		{
			CanMagnet tmpCan = (CanMagnet)check.gameObject.GetComponent(typeof(CanMagnet));
			if(tmpCan != null && !tmpCan.isInTrash)
			{
				tmpCan.isInTrash = true;
				this.myMission.OneMoreTrash();
			}
		}
	}
}
