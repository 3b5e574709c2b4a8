// Builds the prefab of every mission of InitMissions by its type and registers it as "mission/M<ID>-prefab".
using UnityEngine;

public static class MissionPrefabs
{
	public static void Register()
	{
		foreach (OneMission m in Config.AllMissions)
		{
			OneMission mission = m;
			GameObject root = Engine.BuildAsset(() => BuildFor(mission));
			if (root == null) continue;
			root.name = "M" + m.Id + "-prefab";
			Engine.RegisterResource("mission/M" + m.Id + "-prefab", root);
		}
	}

	static GameObject BuildFor(OneMission m)
	{
		switch (m.Type)
		{
			case 33: case 5: return CheckpointMission.Build(m);
			case 34: return RescueMission.Build(m);
			case 38: return TempestMission.Build(m);
			case 8: return EscortMission.Build(m);
			case 35: return FireMission.Build(m);
			case 41: return ChaseMissions.Build(m);
			case 39: return CargoMissions.Build(m);
			case 40: return TankMission.Build(m);
			case 36: return BoatMission.Build(m);
		}
		return null;
	}
}
