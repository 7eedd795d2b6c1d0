using UnityEngine;

public class RaceManager : MonoBehaviour {

	[SerializeField]
	private bool aiContinuesAfterFinish;

	[SerializeField]
	private bool playerContinuesAfterFinish;

	private bool isRaceStarted;

	public bool IsRaceStarted {
		get {
			return isRaceStarted;
		}
		set {
			isRaceStarted= value;
		}
	}

	public bool AiContinuesAfterFinish {
		get {
			return aiContinuesAfterFinish;
		}
	}

	public bool PlayerContinuesAfterFinish {
		get {
			return playerContinuesAfterFinish;
		}
	}
}
