/*
 * Garage data of one helicopter, set in the inspector on each model of CamGarage.allCars: its id
 * (also its purchase sku and the key of its saved colour), name, stats out of 100 for the bars,
 * how it unlocks (stars, a number of days after first launch, or a date), whether its colour can
 * be changed, its default colour and the material that carries that colour.
 */
using UnityEngine;

public class CarInfo : MonoBehaviour
{
	public string ID = "";
	public string Name = "";

	public float Acc100;
	public float Speed100;
	public float Hand100;

	public int StarToUnlock; // 0: free
	public bool TimeToUnlock;
	public int TimeToUnlockDay;
	public bool DateToUnlock;

	public bool canColor;
	public Color defaultColor = Color.white;
	public Material MainTexture;
}
