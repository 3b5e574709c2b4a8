/*
 * Data only: a link to a next ManCheck and a distance threshold.
 */
using UnityEngine;

public class ManCheck : MonoBehaviour {

	public ManCheck nextId ;
    public float minDistanceOK = 10;
}
