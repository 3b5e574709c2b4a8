// Stand-in for the traffic system's switches (also what src calls LigtoFastTraffic): two plain static flags.
public static class JalreviaFastTraffic
{
	public static bool desibleSpawn;
	public static bool inMission;
}
