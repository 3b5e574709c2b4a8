/*
 * Empty marker; ManageObject culls these by distance only while Config.MissionStep is 0.
 */
using UnityEngine;

public class DistanceObjectMission : MonoBehaviour {}
