// Stand-in for the AdMob ad plug-in: records what the game asks (banner, interstitial); no real ads.
using UnityEngine;

public class AdmobController : MonoBehaviour
{
	// The real plug-in reports whether a mini banner is in use; none is here.
	public bool adMini = false;

	private bool interstitialLoaded;

	public bool BannerVisible { get; private set; }
	public bool BannerPaused { get; private set; }

	public int InterstitialsLoaded { get; private set; }
	public int InterstitialsShown { get; private set; }
	public int BannerShows { get; private set; }
	public int BannerHides { get; private set; }

	public bool isAdMini()
	{
		return adMini;
	}

	public void showAd()
	{
		BannerShows++;
		BannerVisible = true;
		Debug.Log("Admob: show banner");
	}

	public void hideAd()
	{
		BannerHides++;
		BannerVisible = false;
		Debug.Log("Admob: hide banner");
	}

	public void pauseAd()
	{
		BannerPaused = true;
		Debug.Log("Admob: pause banner");
	}

	public void resumeAd()
	{
		BannerPaused = false;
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
