using UnityEngine;

/// <summary>
/// Holds one RaceManager child per race; the active child is the race being run.
/// </summary>
public class MultiRaceManager : Singleton<MultiRaceManager> {

	public RaceManager getCurrentRaceManager(){
		return GetComponentInChildren<RaceManager>();
	}
}
