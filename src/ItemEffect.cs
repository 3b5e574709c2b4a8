/*
 * Names the int-backed effect modes an item can use, with Pulsing at zero.
 */
using UnityEngine;

public enum ItemEffect : int
{
	Pulsing,
	Fade,
	None
}
