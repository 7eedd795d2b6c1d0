using UnityEngine;

/// <summary>
/// The car that the player picked.
/// </summary>
public class CurrentPlayerSelector : Singleton<CurrentPlayerSelector> {

	[SerializeField]
	private SelectedPlayerOrder selected;

	public SelectedPlayerOrder Selected {
		get {
			return selected;
		}
		set {
			selected= value;
		}
	}
}
