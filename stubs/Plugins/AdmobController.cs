// Stand-in for the AdMob ad plug-in: records what the game asks (banner, interstitial); no real ads.
using UnityEngine;

public class AdmobController : MonoBehaviour
{
	// The real plug-in reports whether a mini banner is in use; none is here.
	public bool adMini = false;

	private bool interstitialLoaded;

	public int InterstitialsLoaded { get; private set; }
	public int InterstitialsShown { get; private set; }

	public bool isAdMini()
	{
		return adMini;
	}

	public void showAd()
	{
		Debug.Log("Admob: show banner");
	}

	public void hideAd()
	{
		Debug.Log("Admob: hide banner");
	}

	public void pauseAd()
	{
		Debug.Log("Admob: pause banner");
	}

	public void resumeAd()
	{
		Debug.Log("Admob: resume banner");
	}

	public bool isInterstitielLoaded()
	{
		return interstitialLoaded;
	}

	public void loadInterstitial()
	{
		InterstitialsLoaded++;
		interstitialLoaded = true;
		Debug.Log("Admob: load interstitial");
	}

	public void showInterstitial()
	{
		if (!interstitialLoaded)
		{
			Debug.Log("Admob: show interstitial asked, none loaded");
			return;
		}
		interstitialLoaded = false;
		InterstitialsShown++;
		Debug.Log("Admob: show interstitial");
	}
}
