/*
 * Empty marker; ManageObject hides these beyond a third of Config.ObjectDistance.
 */
using UnityEngine;

public class DistanceObjectMini : MonoBehaviour {}
