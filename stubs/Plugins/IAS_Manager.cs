// Stand-in for the IAS cross-promotion banner plug-in: logs banner refresh asks; shows nothing.
using UnityEngine;

// Call sites pass (int)Bottom, (int)Banner where others pass 0, 1.
public enum IAS_AdsPosition { Bottom = 0 }

public enum IAS_AdsSize { Banner = 1 }

public static class IAS_Manager
{
	public static void RefreshBanners(int position, int size, bool force = false, object target = null)
	{
		Debug.Log("IAS: refresh banners (position " + position + ", size " + size + ", force " + force + ")");
	}
}
