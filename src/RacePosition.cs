using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Race position. Help class. Used in race checkpoint.
/// </summary>
public class RacePosition {
	public List<AIMain> listAiCar ;

	public RacePosition() {
		listAiCar = new List<AIMain>();
		listAiCar.Clear();
	}	
}
