using UnityEngine;

/// <summary>
/// A racer's standing in the race.
/// </summary>
public class RacerRegister : MonoBehaviour {

	private bool isRacerFinished;

	private bool isRacerDestroyed;

	public bool IsRacerFinished {
		get {
			return isRacerFinished;
		}
		set {
			isRacerFinished= value;
		}
	}

	public bool IsRacerDestroyed {
		get {
			return isRacerDestroyed;
		}
		set {
			isRacerDestroyed= value;
		}
	}
}
