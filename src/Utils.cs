/*
 * Small helpers shared by the scripts: distances, the index of a mission in Config.AllMissions,
 * race positions as text, a value picked by the quality setting, smoothing of a direction, random
 * numbers and signs, and angles brought back to -180..180.
 */
using UnityEngine;

public static class Utils
{
	public static float DistanceFast(Vector3 a, Vector3 b) {
		return Vector3.Distance(a, b);
	}

	// Index in Config.AllMissions of the mission with this Id, -1 if there is none.
	public static int MissionGetPosFromId(int id) {
		for (int i = 0; i < Config.AllMissions.Count; i++) {
			if (Config.AllMissions[i].Id == id) {
				return i;
			}
		}
		return -1;
	}

	// 1 -> "1st", 2 -> "2nd", 3 -> "3rd", else "4th", "5th"...
	public static string NbToPos(int n) {
		if (n == 1) {
			return "1st";
		}
		if (n == 2) {
			return "2nd";
		}
		if (n == 3) {
			return "3rd";
		}
		return n + "th";
	}

	// x for quality -1 (fast), y for 0 (normal), z for 1 (high).
	public static float QualityToV3(Vector3 v) {
		if (Config.Quality == -1) {
			return v.x;
		}
		if (Config.Quality == 1) {
			return v.z;
		}
		return v.y;
	}

	public static Vector3 SmoothVector(Vector3 from, Vector3 to, float speed) {
		return Vector3.Lerp(from, to, speed * Time.deltaTime);
	}

	// 0 to max-1
	public static int nbRandom(int max) {
		return Random.Range(0, max);
	}

	// -1 or 1
	public static int nbRandomSens() {
		if (Random.Range(0, 2) == 0) {
			return -1;
		}
		return 1;
	}

	// -1, 0 or 1
	public static int nbRandomSens3() {
		return Random.Range(-1, 2);
	}

	public static float Angle180(float angle) {
		angle = angle % 360f;
		if (angle > 180f) {
			angle -= 360f;
		} else if (angle < -180f) {
			angle += 360f;
		}
		return angle;
	}
}
