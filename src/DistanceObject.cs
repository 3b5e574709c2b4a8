/*
 * Empty marker; ManageObject hides these beyond Config.ObjectDistance.
 */
using UnityEngine;

public class DistanceObject : MonoBehaviour {}
