using UnityEngine;

public class WolfCheck : MonoBehaviour
{
	public WolfCheck nextId;

	public float minDistanceOK = 10f;
}
