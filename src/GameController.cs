using UnityEngine;

public class GameController : Singleton<GameController> {

	[SerializeField]
	private GameManager manager= new GameManager();

	public GameManager Manager {
		get {
			return manager;
		}
	}
}

/// <summary>
/// State of the game being played: the player's car and whether the game is paused.
/// </summary>
public class GameManager {

	[SerializeField]
	private GameObject player;

	[SerializeField]
	private bool paused;

	public GameObject Player {
		get {
			return player;
		}
		set {
			player= value;
		}
	}

	public bool Paused {
		get {
			return paused;
		}
		set {
			paused= value;
		}
	}
}
