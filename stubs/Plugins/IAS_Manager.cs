// Stand-in for the IAS cross-promotion banner plug-in: records banner refresh asks; shows nothing.
using System.Collections.Generic;
using UnityEngine;

// Call sites pass (int)Bottom, (int)Banner where others pass 0, 1.
public enum IAS_AdsPosition { Bottom = 0 }

public enum IAS_AdsSize { Banner = 1 }

public static class IAS_Manager
{
	public class BannerRefresh
	{
		public int Position;
		public int Size;
		public bool Force;
	}

	public static List<BannerRefresh> Refreshes = new List<BannerRefresh>();

	public static void RefreshBanners(int position, int size, bool force = false, object target = null)
	{
		Refreshes.Add(new BannerRefresh { Position = position, Size = size, Force = force });
		Debug.Log("IAS: refresh banners (position " + position + ", size " + size + ", force " + force + ")");
	}
}
