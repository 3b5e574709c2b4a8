// Stand-in for the in-app billing plug-in: billing is not available here, so a purchase never goes through.
using UnityEngine;

public class Iap : MonoBehaviour
{
	// Never reports a purchase back (CamGarage.retourPurchaseOK is not called).
	public virtual void Launch(string sku)
	{
		Debug.Log("Iap: purchase of " + sku + " not available");
	}
}
