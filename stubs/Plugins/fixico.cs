// Stand-in for fixico.fix(), an outside helper called beside the traffic resets; its callers imply no work, so it is a logged no-op.
using UnityEngine;

public static class fixico
{
	public static void fix()
	{
		Debug.Log("fixico: fix (no-op)");
	}
}
