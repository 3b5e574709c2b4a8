/*
 * Empty marker that Beacon finds among its children to scroll.
 */
using UnityEngine;

public class BeaconRing : MonoBehaviour {}
