/*
 * Measures a target point seen from another point with a heading. calculParam gives the distance
 * on the ground (XZ), the turn from the heading to the target in degrees (-180..180, positive when
 * the target is to the right) and the pitch toward it in degrees, signed as Transform.eulerAngles.x
 * (negative when the target is higher), so Rocket can compare it with its own pitch.
 */
using UnityEngine;

public class Param2Point
{
	public float distanceXZ;
	public float angleXZ;
	public float angleXY;

	public void calculParam(Vector3 from, Vector3 to, float angleY) {
		float dx = to.x - from.x;
		float dz = to.z - from.z;
		distanceXZ = Mathf.Sqrt(dx * dx + dz * dz);
		// Heading 0 looks along +z and 90 along +x, as eulerAngles.y.
		angleXZ = Utils.Angle180(Mathf.Atan2(dx, dz) * Mathf.Rad2Deg - angleY);
		angleXY = -Mathf.Atan2(to.y - from.y, distanceXZ) * Mathf.Rad2Deg;
	}
}
