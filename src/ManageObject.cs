/*
 * While Config.refreshObjectQuality is set, each frame activates marked objects near the main
 * camera and deactivates the rest, counting the active ones in public fields for inspection.
 */
using UnityEngine;

/// <summary>
/// Active ou non les GameObject houses, palm, etc...
/// </summary>

public class ManageObject : MonoBehaviour {
	private Transform player;
	private DistanceObject[] allObjects;
	private DistanceObjectMini[] allObjectsMini;
	private DistanceObjectMission[] allObjectsMission;	
	public int objectActive;
	public int objectTotal;
	public int objectMiniTotal;
	public int objectMiniActive;
	
	void Awake() {
		// FindObjectsOfType returns only active objects, so only markers active at Awake are ever
		// managed.
		allObjects = FindObjectsOfType<DistanceObject>();
		objectTotal = allObjects.Length;
		
		allObjectsMini = FindObjectsOfType<DistanceObjectMini>();
		objectMiniTotal = allObjectsMini.Length;
		
		allObjectsMission = FindObjectsOfType<DistanceObjectMission>();
		// Distances are measured from the camera, not from the player model.
		player = GameObject.Find("Main Camera").transform;
	}
	
	void Update() {
	
		if (!Config.refreshObjectQuality) {
			return;
		}

		/// DistanceObject
		
		objectActive = 0;		
		foreach (DistanceObject f in allObjects) {
			float d = Utils.DistanceFast(f.transform.position, player.position);
			if (d > Config.ObjectDistance) {
				f.gameObject.SetActive(false);
			} else {
				f.gameObject.SetActive(true);
				objectActive++;
			}
		}
		
		/// DistanceObjectMini
		
		objectMiniActive = 0;		
		foreach (DistanceObjectMini f in allObjectsMini) {
			float d = Utils.DistanceFast(f.transform.position, player.position);
			// Small objects use a third of the range; with ObjectDistance 300 they hide beyond
			// 100.
			if (d > Config.ObjectDistance/3) {
				f.gameObject.SetActive(false);
			} else {
				f.gameObject.SetActive(true);
				objectMiniActive++;
			}
		}
		
		/// DistanceObjectMission
		
		if (Config.MissionStep == 0) {
			foreach (DistanceObjectMission f in allObjectsMission) {
				float d = Utils.DistanceFast(f.transform.position, player.position);
				if (d > Config.ObjectDistance) {
					f.gameObject.SetActive(false);
				} else {
					f.gameObject.SetActive(true);
				}
			}
		}
		
		
	}
}
