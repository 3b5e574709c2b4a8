/*
 * Awake shares the material array statically, after which SetColors writes one colour to every
 * material's _TintColor.
 */
using UnityEngine;

public class ColorBox : MonoBehaviour {

	public Material[] mt;
	public static Material[] mts;

	void Awake () {
		mts = mt;
	}
	

	public static void SetColors(Color col){

		for (int i = 0;  i < mts.Length ; i++)
		{
			mts[i].SetColor("_TintColor", col);
		}

	}

}
