// Stand-in for the on-screen target marker asset: holds the camera and the world object it marks.
using UnityEngine;

public class captureTargeto : MonoBehaviour
{
	public Camera Cam;
	public GameObject WorldObject;
}
